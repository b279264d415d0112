/*
 * Switches off all cryo zones on the 7200 and checks whether its HId input is live. Each tick sets
 * the status, turns off cryo and drives HIdOut on. During the first 3 seconds, any HIdIn reading
 * above 4000 marks HId as enabled. After 3 seconds, the step publishes through the event
 * aggregator whether the 7200 is a CTS, then stops the timer. Start also publishes a step change
 * to "0", and each tick begins by sending link active.
 */
using Belrador.Common.Core;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Events;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;
using BelraRa.Modules.IdleSetpoints.Process.Parameters;
using Prism.Events;
using System;

namespace BelraRa.Modules.IdleSetpoints.Process.Steps
{
    internal sealed class S01_TurnOffAllCryo : IdleSetpointsStepBase
    {
        /// <summary>
        /// Once set to true it stays true for the life of the step, so a single reading above 4000
        /// is enough.
        /// </summary>
        private bool _HIdEnabled = false;

        public S01_TurnOffAllCryo(CoreBase core, IdleParameters parameters)
            : base(core, parameters, "TurnOffAllCryo")
        {
        }

        protected override void OnTickBeginning()
        {
            SendLinkActive();
        }

        protected override bool Start()
        {
            EventAggregator?.GetEvent<StepChangedEvent>().Publish(new StepChangedEventArgs("0"));
            var pass = base.Start();
            return pass;
        }

        protected override void Tick()
        {
            try
            { 
                SetStatus("Turn Off All Cryo"); // Note: To allow manual method to get the correct turn off cryo message.
                Instrument.Instrument7200.TemperatureZones.TurnOffAllCryo();
                Instrument.Instrument7200.Valves.HIdOut = true;

                // Ticks within the first 3 seconds only sample the input and return; the first
                // tick past 3 seconds publishes and stops.
                if(Elapsed.TotalSeconds < 3)
                {
                    if (Instrument.Instrument7200.AnalogIns.HIdIn.Value > 4000)
                        _HIdEnabled = true;

                    return;
                }

                PublishIs7200CtsEvent();

                StopTimer();
            }
            catch(Exception ex)
            {
                // Any exception from the instrument calls becomes a step error, with true as the
                // second argument, instead of propagating.
                SetError(ex.Message, true);
            }
        }

        private void PublishIs7200CtsEvent()
        {
            if (_HIdEnabled)
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(true));
            else
                EventAggregator?.GetEvent<Is7200CtsChangedEvent>().Publish(new Is7200CtsChangedEventArgs(false));
        }
    }
}
