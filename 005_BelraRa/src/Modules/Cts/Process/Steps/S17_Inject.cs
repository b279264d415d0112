/*
 * Injects from M2 into the GC for the method's injection duration in minutes, starting once the
 * valves reach the M2M3 trap path. The first such tick records the injection time. Each tick
 * starts the GC and heats trap 2 to its desorb setpoint with the setpoint alias disabled. The GC
 * is stopped both at the normal end and in Finish.
 */
using System;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Cts.Process.Parameters;

namespace BelraRa.Modules.Cts.Process.Steps
{
    internal sealed class S17_Inject : CtsStepBase
    {
        #region Constructors

        public S17_Inject(CoreBase core, CtsParameters parameters)
            : base(core, parameters, "17")
        {
            // Timeout is the injection duration plus 5 minutes, rounded to two decimals, with a
            // floor of 5. For example, 3.456 gives 8.46, and -2 gives 3, which is raised to 5.
            TimeOutMinutes = Math.Round(Method.InjectionDuration + 5, 2);
            if (TimeOutMinutes < 5) TimeOutMinutes = 5;
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            StopGC();
            RecordEndOfStepData();
            Valves.TurnOffAllValves();
            DisableTrap2SetpointAlias();
            return base.Finish();
        }

        protected override void OnTimeOut()
        {
            // The alias is disabled before the base timeout handling, and this handler does not
            // call Finish.
            DisableTrap2SetpointAlias();
            base.OnTimeOut();
            SetError("Injection Time Out", true);
        }

        protected override void Tick()
        {
            if (!SetValvesAndGetSuccess(EightPortValvePositions.RotaryValveBlockM1M2,
            TrapValvePositions.M2M3, LoopValvePositions.Inline)) return;

            // Set only once, so later ticks leave the recorded injection time unchanged.
            if (!SequenceItem.InjectTime.HasValue)
                SequenceItem.InjectTime = DateTime.Now;

            // Called on every tick of the injection, not only the first.
            StartGC();

            TurnOffAllFans();

            Instrument.Instrument7200.TemperatureZones.M2BulkHead.Controller.SetSetpoint(Method.BulkHead2M2InjectTemperature);

            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetHeaterMax(255);
            Instrument.Instrument7200.TemperatureZones.Trap2.Controller.SetSetpoint(Method.Trap2DesorbTemperature);
            DisableTrap2SetpointAlias();

            if (Elapsed.TotalMinutes < Method.InjectionDuration)
            {
                SetStatusByMinutes("M2 Injection", Elapsed.TotalMinutes, Method.InjectionDuration);
                return;
            }

            StopGC();
            StopTimer();
        }

        #endregion Methods
    }
}
