/*
 * Optionally back-fills the sample with pressure before the loop is flushed. When the method
 * enables surrogate pressurization, Start lowers the gripper and records the time. Each tick then
 * keeps the Pressurize valve open for BackFillDuration minutes, and afterwards waits
 * DelayFlushDuration minutes with the valve closed. With pressurization disabled, the step starts
 * and stops on its first tick.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Models.Steps.Base;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;
using System;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S07_Pressurize : MilStepBase
    {
        #region Fields

        /// <summary>
        /// Time the gripper was lowered, which is the start of the back-fill period.
        /// </summary>
        private DateTime _dt;
        /// <summary>
        /// Time of the last tick that still had the valve open, so the flush delay counts from the
        /// end of back-fill. If BackFillDuration is 0 or less, this is never set. The delay check
        /// then sees a very large span and the step ends at once.
        /// </summary>
        private DateTime _dt2;

        #endregion Fields

        #region Constructors

        public S07_Pressurize(CoreBase core, MilParameters parameters)
            : base(core, parameters, "7")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Start()
        {
            if (Method.IsSurrogatePressurizationEnabled)
            {
                SetStatus("Sample Pressurization");
                try
                {
                    //-- this is for getting the sample on position.
                    Instrument.Instrument7650.RobotCommands.LowerGripper(SequenceItem.PositionName);

                    _dt = DateTime.Now;

                }
                catch (Exception ex)
                {
                    SetError(ex.Message, true);
                    return false;
                }
                return base.Start();
            }
            else
            {
                SetStatus("Skipping Sample Pressurization");
                return base.Start(); ;
            }
        }

        protected override void Tick()
        {
            if (Method.IsSurrogatePressurizationEnabled == true)
            {
                // Example: BackFillDuration 2 and DelayFlushDuration 1 keep the valve open for
                // about the first 2 minutes, and the step ends near 3 minutes.
                if (DateTime.Now.Subtract(_dt).TotalMinutes < Method.BackFillDuration)
                {
                    Instrument.Instrument7650.Valves.Pressurize = true;
                    _dt2 = DateTime.Now;
                    SetStatus($"Sample Pressurization {DateTime.Now.Subtract(_dt).TotalMinutes.ToString("N")}(min)");
                }
                else
                {
                    Instrument.Instrument7650.Valves.Pressurize = false;

                    if (DateTime.Now.Subtract(_dt2).TotalMinutes < Method.DelayFlushDuration)
                    {
                        SetStatus($"Loop Flush Delay {DateTime.Now.Subtract(_dt2).TotalMinutes.ToString("N")}(min)");
                    }
                    else
                        StopTimer();
                }
            }
            else
            {
                StopTimer();
            }

        }
        #endregion Methods
    }

}
