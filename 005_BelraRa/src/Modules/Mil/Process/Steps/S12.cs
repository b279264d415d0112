/*
 * Bakes out the loop for a Mil run. Start derives the timings from the method and sends the robot
 * to sample position F2. Tick holds the sample valve open and pressurizes only at the start of the
 * bake-out. Finish closes the valves and returns the robot to F1. All times are in minutes of the
 * step's Elapsed time.
 */
#region Includes

using BelraRa.Modules.Mil.Process.Parameters;
using BelraRa.Models.Core.Base;
using BelraRa.Infrastructure.Models.Steps.Base;
using System;

#endregion Includes

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S12 : MilStepBase
    {
        #region Fields

        private double _BakeOutDuration;
        private double _GCSplitBakeOutDuration;
        private double _PressurizeDuration;
        /// <summary>
        /// Minimum pressurize time in minutes, and also the fraction of the bake-out spent
        /// pressurizing.
        /// </summary>
        private const double MIN_PRESSURE_VALVE_DURATION = 0.2;

        #endregion Fields

        #region Constructors

        public S12(CoreBase core, MilParameters parameters)
            : base(core, parameters, "12") { }

        #endregion Constructors

        #region Methods

        protected override bool Finish()
        {
            Instrument.Instrument7650.Valves.Sample = false;
            Instrument.Instrument7650.Valves.Pressurize = false;
            Instrument.Instrument7650.Valves.LoopValve = false;

            // A failed robot move returns false and skips base.Finish; the valves have already
            // been closed by then.
            try
            {
                Instrument.Instrument7650.RobotCommands.GotoPosition("F1");
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return base.Finish();
        }

        protected override bool Start()
        {
            // Clamping gives at least 2 minutes. For example, a method value of 10 stays 10 and
            // gives 2 minutes of pressurize, while 1 becomes 2 and gives 0.4 minutes.
            _BakeOutDuration = Method.BakeOutDuration;

            if (_BakeOutDuration < 2.0)
                _BakeOutDuration = 2.0;

            // Computed from the method value, not the clamped one, so a method value of 1 gives 0,
            // which is then raised to 1.
            _GCSplitBakeOutDuration = Method.BakeOutDuration - 1.0;

            if (_GCSplitBakeOutDuration < 1.0)
                _GCSplitBakeOutDuration = 1.0;

            _PressurizeDuration = _BakeOutDuration * MIN_PRESSURE_VALVE_DURATION;

            if (_PressurizeDuration < MIN_PRESSURE_VALVE_DURATION)
                _PressurizeDuration = MIN_PRESSURE_VALVE_DURATION;

            Instrument.Instrument7650.Valves.LoopValve = false;

            try
            {
                Instrument.Instrument7650.RobotCommands.MoveToSamplePosition("F2");
                // The timer is restarted after the robot move so that bake-out time does not
                // include the move.
                ResetTimerStartTime();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
                return false;
            }

            return base.Start();
        }

        protected override void Tick()
        {
            if (Elapsed.TotalMinutes < _BakeOutDuration)
            {
                if (Elapsed.TotalMinutes < _PressurizeDuration)
                    Instrument.Instrument7650.Valves.Pressurize = true;
                else
                    Instrument.Instrument7650.Valves.Pressurize = false;

                Instrument.Instrument7650.Valves.Sample = true;
                SetStatusByMinutes("Bake Out Loop ", Elapsed.TotalMinutes, _BakeOutDuration);
            }
            else
            {
                // Both valves are closed before stopping, so nothing stays open between here and
                // Finish.
                Instrument.Instrument7650.Valves.Sample = false;
                Instrument.Instrument7650.Valves.Pressurize = false;
                StopTimer();
            }
        }

        #endregion Methods
    }
}
