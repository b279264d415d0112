/*
 * Defines the two 6L tray steps used by the process: one sets the valves to default positions, and
 * the other moves the autosampler to a tray position, checks for a sample and raises the gripper.
 * Both override Start, Tick, Finish and Skip from StepBase. Tick completes its work by calling
 * StopTimer, and any early return from Tick leaves the timer running.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.SixLTray.Process.Parameters;
using BelraRa.Modules.SixLTray.Process.Steps.Base;

namespace BelraRa.Modules.SixLTray.Process.Steps
{

    internal sealed class S00SixLTrayDefault : SixLTrayModelBase
    {
        public S00SixLTrayDefault(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "Default")
        {
        }

        protected override bool Finish()
        {
            StopTimer();
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");

            return true;
        }

        protected override void Tick()
        {
            // Returns without stopping the timer until the three valves report the requested
            // positions, so the step keeps waiting on them.
            if (!SetValvesAndGetSuccess(
                EightPortValvePositions.Position5,
                TrapValvePositions.Off,
                LoopValvePositions.Off)) return;

            StopTimer();
        }

        protected override bool Start()
        {
            SetStatus("Moving Trap Valve to M1-M2 Position");

            return true;
        }
    }


    internal sealed class S01SixLTray : SixLTrayModelBase
    {
        /// <summary>
        /// Copied at construction because the process overwrites PositionName on the shared
        /// parameters before building the next position's step.
        /// </summary>
        private readonly string _PositionName;

        public S01SixLTray(CoreBase core, ProcessParameters parameters)
            : base(core, parameters, "SixLTray")
        {
            _PositionName = parameters.PositionName;
        }
        #region Methods

        protected override bool Finish()
        {
            StopTimer();
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");

            return true;
        }

        protected override void Tick()
        {

            try
            {
                const int smallDelay = 2;
                // Waits two seconds after the timer start before checking anything; at 1.4 s
                // elapsed on A3, N0 formatting gives the status "Waiting 1 (2) sec on A3.".
                if ((System.DateTime.Now.Subtract(TimerStartTime).TotalSeconds) < smallDelay)
                {
                    SetStatus($"Waiting {(System.DateTime.Now.Subtract(TimerStartTime).TotalSeconds):N0} ({smallDelay}) sec on {_PositionName}.");
                    return;
                }
               
                // A missing sample is reported as an error with the flag set, and the timer is not
                // stopped here.
                if(!Instrument.Instrument7650.IsSampleDetected)
                {
                    SetError($"Sample not detected on {_PositionName}", true);
                    return;
                }

                // Sent on every tick that gets this far until the gripper reports that it is
                // raised.
                Instrument.Instrument7650.RobotCommands.RaiseGripper();

                if (!Instrument.Instrument7650.IsGripperRaised)
                {
                    SetStatus("Raising Gripper");
                    return;
                }
                                
                StopTimer();

            }
            catch(System.Exception ex)
            {
                // Any exception while polling is reported as an error with the same flag as the
                // sample check.
                SetError(ex.Message, true);
                return;
            }          
        }

        protected override bool Start()
        {

            try
            {
                Instrument.Instrument7650.RobotCommands.MoveToSamplePosition( _PositionName);
            }
            catch (System.Exception ex)
            {
                
                // If the move throws, the timer start time is reset, the error is set and Start
                // returns false.
                ResetTimerStartTime();
                SetError(ex.Message, true);
                return false;
            }

            return true;
        }

        #endregion

    }
}
