/*
 * Base for the flow-rate steps. Each step gets its own FlowController, built from the event
 * aggregator and the configured reservoir volume in mL. It also gets helpers for the reservoir and
 * pump isolation valves and the reservoir evacuation valve. Subclasses call IsEvacuatingReservoir
 * until it returns false, then close the evacuation valve, and call StartFlow when flow begins and
 * StopFlow when it ends.
 */
using Belrador.Common.Extensions;
using Belrador.Common.Modules.FlowControl;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.FlowRate.Process.Parameters;
using Prism.Events;

namespace BelraRa.Modules.FlowRate.Process.Steps
{
    internal abstract class FlowRateStepBase : StepBase<ProcessParameters>
    {
        internal FlowRateStepBase(CoreBase core, ProcessParameters parameters, string currentEvent) : base(core, parameters, currentEvent)
        {
            FlowController = new FlowController(EventAggregator, Parameters.Configuration.ReservoirVolumeType.GetTrueVolumeML());
        }

        protected FlowController FlowController { get; }

        /// <summary>
        /// Returns true and opens the evacuation valve while reservoir pressure is above
        /// Configuration.ReservoirCutoff. It never closes that valve, so callers call
        /// SetEvacReservoir(false) once it returns false.
        /// </summary>
        protected bool IsEvacuatingReservoir()
        {
            if (PressureSensors.Reservoir.Value > Configuration.ReservoirCutoff)
            {
                SetStatus("Evacuating Reservoir");
                SetEvacReservoir(true);
                return true;
            }
            return false;
        }

        protected void StartFlow()
        {
            Valves.CtsResIsoValve = true;
            Valves.CtsPumpIsoValve = false;
        }

        protected void StopFlow()
        {
            Valves.CtsResIsoValve = false;
            Valves.CtsPumpIsoValve = false;
        }

        protected void SetEvacReservoir(bool value)
        {
            Valves.CtsEvacReservoir = value;
        }
    }
}
