/*
 * Leak test for one item, run as a tick-driven state machine. After setting the valves it records
 * start data, evacuates for a set time, waits for equilibration, holds vacuum for the test
 * duration and records the end data. Every phase is timed from the item's StartTime. The recorded
 * pressures are rounded to two decimals and stored on the shared LeakCheckItem, which the view
 * shows. Start resets the state and moves the tower, and Finish closes the vacuum valves whatever
 * state the step ended in.
 */
#region Includes

using System;
using System.Linq;
using Belrador.Common.Collections;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.IMS.Enums;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;

#endregion Includes

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S01_LeakCheck : LeakCheckStepBase
    {
        #region Fields

        private EightPortValvePositions _StreamSelectPosition;
        /// <summary>
        /// Holds recent system pressure readings for the stabilisation check; it is created with a
        /// capacity of 5.
        /// </summary>
        private readonly FixedConcurrentQueue<double> _PressureReadings;

        #endregion Fields

        #region Constructors

        public S01_LeakCheck(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "Leak")
        {
            IsTimeOutEnabled = false;

            _PressureReadings = new FixedConcurrentQueue<double>(5);
        }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            StopVacuum();
            return base.Finish();
        }

        #region Start

        protected override bool Start()
        {
            _StreamSelectPosition = GetNinePortValvePosition(LeakCheckItem.Inlet);

            // Resetting to Zero is required because StartTime is set only in that state, and every
            // timed phase reads StartTime.Value.
            CurrentOperation = Operations.Zero;

            if (SetTowerPosition())
                return base.Start();

            return false;
        }

        #endregion Start

        #region GetPositionVoltage

        private double GetPositionVoltage()
        {
            if (LeakCheckItem.Inlet == 7200)
                return VoltageSensors.Stream.Value;

            return Instrument.RotaryAutoSamplers[LeakCheckItem.Inlet].Voltage;
        }

        #endregion GetPositionVoltage

        #region IsEquilibrating

        /// <summary>
        /// Waits until Evacuate + Equilibrate seconds have passed since StartTime. For example, 60
        /// and 30 give 90 s, so equilibration covers seconds 60 to 90. Convert.ToInt32 rounds the
        /// sum to the nearest integer, with halves going to the even value.
        /// </summary>
        private bool IsEquilibrating()
        {
            int equalibrationTime = Convert.ToInt32(
                LeakCheckModel.LeakCheckEvacuateDuration + LeakCheckModel.LeakCheckEqualibrateDuration);

            if (DateTime.Now.Subtract(
                    LeakCheckItem.StartTime.Value).TotalSeconds < equalibrationTime)
            {
                string position = $"Inlet: {LeakCheckItem.Inlet} Position: {LeakCheckItem.Position}";

                SetStatus($"{position} Equilibrating " +
                          $"{DateTime.Now.Subtract(LeakCheckItem.StartTime.Value).TotalSeconds.ToString("N0")} ({equalibrationTime}) sec");

                return true;
            }

            return false;
        }

        #endregion IsEquilibrating

        #region IsStabilizing

        /// <summary>
        /// Adds the current pressure, then compares the newest reading with the oldest one held. A
        /// gap of 0.1 psia or more, such as 1.50 against 1.38, means it is still stabilising. On
        /// the first call both ends are the same reading, so it returns false.
        /// </summary>
        private bool IsStabilizing()
        {
            _PressureReadings.Enqueue(PressureSensors.System.Value);

            if (Math.Abs(_PressureReadings.Last() - _PressureReadings.First()) >= 0.1)
            {
                SetStatus("Initial Stabilization... Please Wait.");
                return true;
            }

            return false;
        }

        #endregion IsStabilizing

        #region IsHoldingVacuum

        /// <summary>
        /// Holding ends at Evacuate + Equilibrate + Duration seconds from StartTime. With 60, 30
        /// and 300 that is 390 s, so the hold itself lasts 300 s.
        /// </summary>
        private bool IsHoldingVacuum()
        {
            int holdTime = Convert.ToInt32(
                LeakCheckModel.LeakCheckEvacuateDuration + LeakCheckModel.LeakCheckEqualibrateDuration + LeakCheckModel.LeakCheckDuration);

            if (DateTime.Now.Subtract(
                    LeakCheckItem.StartTime.Value).TotalSeconds < holdTime)
            {
                SetStatus("Holding vacuum " +
                          $"{DateTime.Now.Subtract(LeakCheckItem.StartTime.Value).TotalSeconds.ToString("N0")} ({holdTime}) sec");

                return true;
            }

            return false;
        }
        #endregion IsHoldingVacuum

        #region IsVacuuming

        /// <summary>
        /// The cast truncates, so an evacuate duration of 60.9 s gives 60. Vacuum stays on until
        /// then and is closed on the first tick past it.
        /// </summary>
        private bool IsVacuuming()
        {
            int vacuumTime = (int)LeakCheckModel.LeakCheckEvacuateDuration;

            if (DateTime.Now.Subtract(
                    LeakCheckItem.StartTime.Value).TotalSeconds < vacuumTime)
            {
                string position = $"Inlet: {LeakCheckItem.Inlet} Position: {LeakCheckItem.Position}";

                SetStatus($"{position} Vacuuming " +
                          $"{DateTime.Now.Subtract(LeakCheckItem.StartTime.Value).TotalSeconds.ToString("N0")} ({vacuumTime}) sec");

                StartVacuum();
                return true;
            }

            StopVacuum();
            return false;
        }

        /// <summary>
        /// Pressure-based variant: it pumps while system pressure is above psia and closes the
        /// vacuum valves once pressure is at or below it.
        /// </summary>
        private bool IsVacuuming(double psia)
        {
            if (PressureSensors.System.Value > psia)
            {
                SetStatus("Initial Vacuum " +
                          $"{PressureSensors.System.Value.ToString("N2")} ({psia.ToString("N2")}) Psia");

                StartVacuum();
                return true;
            }

            StopVacuum();
            return false;
        }

        #endregion IsVacuuming

        #region RecordEndData

        private void RecordEndData()
        {
            LeakCheckItem.EndTime = DateTime.Now;
            LeakCheckItem.EndPressure = Math.Round(PressureSensors.System.Value, 2);
            LeakCheckItem.Status = SequenceStatus.OK;
        }

        #endregion RecordEndData

        #region RecordEquilibrationPressure

        private void RecordEquilibrationPressure()
        {
            LeakCheckItem.EquilibrationPressure = Math.Round(PressureSensors.System.Value, 2);
        }

        #endregion RecordEquilibrationPressure

        #region RecordEvacuationPressure

        private void RecordEvacuationPressure()
        {
            LeakCheckItem.EvacuationPressure = Math.Round(PressureSensors.System.Value, 2);
        }

        #endregion RecordEvacuationPressure

        #region RecordStartData

        private void RecordStartData()
        {
            LeakCheckItem.Status = SequenceStatus.Running;
            LeakCheckItem.StartTime = DateTime.Now;
            LeakCheckItem.StartPressure = Math.Round(PressureSensors.System.Value, 2);
            LeakCheckItem.PositionVoltage = GetPositionVoltage();
        }

        #endregion RecordStartData

        #region Tick

        protected override void Tick()
        {
            try
            {
                if (!SetValvesAndGetSuccess(
                    _StreamSelectPosition,
                    TrapValvePositions.M1M2,
                    LoopValvePositions.Inline))
                    return;

                // Items on a rotary inlet wait until the step has run 5 seconds before any
                // recording starts; inlet 7200 goes straight on.
                if (LeakCheckItem.Inlet != 7200 && Elapsed.TotalSeconds < 5.0)
                {
                    SetStatus($"Waiting {Elapsed.TotalSeconds.ToString("N0")}");
                    return;
                }

                switch (CurrentOperation)
                {
                    // Each state returns after its work, so at most one transition happens per
                    // tick.
                    case Operations.Zero: // record data and move to vacuum step
                        RecordStartData();
                        CurrentOperation = Operations.One;
                        return;
                    case Operations.One:
                        if (IsVacuuming())
                            return;

                        RecordEvacuationPressure();

                        CurrentOperation = Operations.Two;
                        return;
                    case Operations.Two:
                        if (IsEquilibrating())
                            return;

                        RecordEquilibrationPressure();

                        CurrentOperation = Operations.Three;
                        return;
                    case Operations.Three:
                        if (IsHoldingVacuum())
                            return;

                        RecordEndData();

                        CurrentOperation = Operations.Four;
                        // Break rather than return leaves the switch, so the same tick that
                        // records end data also sets the final status and stops the timer.
                        break;
                    case Operations.Four:
                        // Pumps down to 2.0 psia before moving to the stabilisation state.
                        if (IsVacuuming(2.0))
                            return;

                        CurrentOperation = Operations.Five;
                        return;
                    case Operations.Five:
                        if (IsStabilizing())
                            return;

                        // Setting Zero means the next tick would record fresh start data and begin
                        // the cycle again.
                        CurrentOperation = Operations.Zero;
                        return;
                }

                SetStatus($"Inlet: {LeakCheckItem.Inlet} Position: {LeakCheckItem.Position}");
                StopTimer();
            }
            catch (Exception ex)
            {
                // Exceptions from valves, sensors or timing are reported as an error rather than
                // thrown.
                SetError(ex.Message, true);
            }
        }
        #endregion Tick

        #endregion Methods
    }
}
