/*
 * Flushes the sample loop, lets it settle to atmosphere and, when no focuser is used, starts the
 * GC. Start lowers the gripper unless S07_Pressurize already did, and it resets the timer so
 * Elapsed counts from here. Each tick then works through a chain of stages tracked by the nullable
 * start times: flush for FlushDuration minutes, a short pause, raise the gripper, a second pause,
 * open the loop valve, an optional GC start delay, and a last pause before the timer stops.
 */
using Belrador.IMS.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;
using System;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S08 : MilStepBase
    {
        #region Fields
        /// <summary>
        /// Each start time is null until its stage is first reached and then stays fixed, which is
        /// how repeated ticks know which stage they are in.
        /// </summary>
        private DateTime? _EquilibrationStartTime1;
        private DateTime? _EquilibrationStartTime2;
        private DateTime? _EquilibrationStartTime3;
        private DateTime? _GCDelayStartTime;
        #endregion Fields

        #region Constructors

        public S08(CoreBase core, MilParameters parameters)
            : base(core, parameters, "8")
        {
        }
        #endregion Constructors

        #region Methods
        protected override bool Finish()
        {
            if (Method.IsIntStdEnabled) Instrument.Instrument7650.Valves.IntStd = false;

            return base.Finish();
        }
        protected override bool Start()
        {
            // With pressurization on, S07_Pressurize already lowered the gripper, so only the
            // timer reset below applies.
            if (Method.IsSurrogatePressurizationEnabled)
            {
            }
            else
            {
                SetStatus("Flushing Loop");

                try
                {
                    //-- this is for getting the sample on position.
                    Instrument.Instrument7650.RobotCommands.LowerGripper(SequenceItem.PositionName);
                }
                catch (Exception ex)
                {
                    SetError(ex.Message, true);
                    return false;
                }
            }
            // Resets the timer start so that FlushDuration below is measured from this step's
            // start.
            ResetTimerStartTime();
            return base.Start();
        }

        protected override void Tick()
        {
            if (Elapsed.TotalMinutes < Method.FlushDuration)
            {
                // The internal standard valve opens alongside the sample valve only when the
                // method enables it, and Finish closes it again.
                if (Method.IsIntStdEnabled)
                    Instrument.Instrument7650.Valves.IntStd = true;

                Instrument.Instrument7650.Valves.Sample = true;
                SetStatus($"Flushing Loop {Elapsed.TotalMinutes.ToString("N2")} ({Method.FlushDuration.ToString("N2")}) (min)");
            }
            else
            {

                if (Method.IsIntStdEnabled)
                    Instrument.Instrument7650.Valves.IntStd = false;

                Instrument.Instrument7650.Valves.Sample = false;

                if (!_EquilibrationStartTime1.HasValue) _EquilibrationStartTime1 = DateTime.Now;

                // Seconds is the whole-seconds part of the span, so this holds from 0 through 3
                // seconds, a pause of about four seconds.
                if (DateTime.Now.Subtract((DateTime)_EquilibrationStartTime1).Seconds <= 3)
                {
                    SetStatus($"Equilibrating to Atmosphere {DateTime.Now.Subtract(_EquilibrationStartTime1.Value).Seconds.ToString("N0")} ({3}) sec");
                }
                else if (Instrument.Instrument7650.ZPosition <= 800)
                {
                    Instrument.Instrument7650.RobotCommands.RaiseGripper();
                }
                else
                {
                    if (!_EquilibrationStartTime2.HasValue) _EquilibrationStartTime2 = DateTime.Now;

                    if (DateTime.Now.Subtract((DateTime)_EquilibrationStartTime2).Seconds <= 3)
                    {
                        SetStatus($"Equilibrating to Atmosphere {DateTime.Now.Subtract(_EquilibrationStartTime2.Value).Seconds.ToString("N0")} ({3}) sec");
                    }
                    else
                    {
                        // The loop valve stays open through the GC delay and the final pause; S11
                        // closes it in its Start.
                        Instrument.Instrument7650.Valves.LoopValve = true;
                        if (!Method.IsFocuserEnabled)
                        {
                            if (!_GCDelayStartTime.HasValue) _GCDelayStartTime = DateTime.Now;

                            // The delay is timed from the start of the second pause, so it
                            // includes that pause. With GCStartDelayDuration 0.5, the GC starts
                            // about 30 seconds after that pause began. A delay of 0 or less starts
                            // the GC on the first tick that reaches here.
                            if (Method.GCStartDelayDuration > 0 && DateTime.Now.Subtract((DateTime)_EquilibrationStartTime2).TotalMinutes < Method.GCStartDelayDuration)
                            {
                                SetStatus($"Start GC Delay {DateTime.Now.Subtract(_EquilibrationStartTime2.Value).TotalMinutes.ToString("N2")} ({Method.GCStartDelayDuration}) min");
                                return;
                            }
                            else if (!_EquilibrationStartTime3.HasValue)
                            {
                                // This branch is guarded by the third start time still being null,
                                // so InjectTime is recorded and StartGC called once. With the
                                // focuser enabled, this block is skipped and S10 starts the GC
                                // instead.
                                SequenceItem.InjectTime = DateTime.Now;
                                StartGC();
                            }
                        }

                        if (!_EquilibrationStartTime3.HasValue) _EquilibrationStartTime3 = DateTime.Now;

                        // Whole seconds 0 through 2 pass, giving a final pause of about three
                        // seconds.
                        if (DateTime.Now.Subtract((DateTime)_EquilibrationStartTime3).Seconds <= 2)
                        {
                            SetStatus($"Equilibrating to Atmosphere {DateTime.Now.Subtract(_EquilibrationStartTime3.Value).Seconds.ToString("N0")} ({2}) sec");
                        }
                        else
                            StopTimer();
                    }
                }
            }
        }
        #endregion Methods
    }
}
