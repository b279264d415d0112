/*
 * First flush step for one item. It moves the rotary sampler, where the inlet has one, and the
 * stream-select valve to the item's inlet, and refuses to continue above 26 psia. It then records
 * the item's start data and ends. Finish always closes the vacuum valves.
 */
#region Includes

using System;
using Belrador.IMS.Enums;
using Belrador.Common.Modules.Sequence.Enums;
using BelraRa.Modules.LeakCheck.Process.Parameters;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;

#endregion Includes

namespace BelraRa.Modules.LeakCheck.Process.Steps
{
    internal sealed class S01_FlushMoveValve : LeakCheckStepBase
    {
        #region Fields

        private EightPortValvePositions _StreamSelectPosition;

        #endregion Fields

        #region Constructors

        public S01_FlushMoveValve(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "Flush")
        {
            // With the timeout off, the step waits as long as the valves take to reach position.
            IsTimeOutEnabled = false;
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
            // Resolved once in Start so that every tick drives the valves to the same target.
            _StreamSelectPosition = GetNinePortValvePosition(LeakCheckItem.Inlet);

            // A failed tower move returns false without starting the step.
            if (SetTowerPosition())
                return base.Start();

            return false;
        }

        #endregion Start

        #region GetPositionVoltage

        /// <summary>
        /// Inlet 7200 reads the stream voltage sensor; other inlets read the voltage of their
        /// rotary sampler.
        /// </summary>
        private double GetPositionVoltage()
        {
            if (LeakCheckItem.Inlet == 7200)
                return VoltageSensors.Stream.Value;

            return Instrument.RotaryAutoSamplers[LeakCheckItem.Inlet].Voltage;
        }

        #endregion GetPositionVoltage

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
            if (!SetValvesAndGetSuccess(
                _StreamSelectPosition,
                TrapValvePositions.M1M2,
                LoopValvePositions.Inline))
                return;

            // Tick has no catch of its own, so this exception leaves the method instead of being
            // recorded with SetError.
            if (PressureSensors.System.Value > 26)
                throw new Exception($"System Pressure is above {26} psia");

            // Runs only once the valves are set and pressure is within the limit. It sets the
            // status to Running and stamps the start time, pressure and voltage.
            RecordStartData();
            StopTimer();
        }
        #endregion Tick

        #endregion Methods
    }
}
