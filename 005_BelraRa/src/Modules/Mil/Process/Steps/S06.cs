/*
 * Sends the 7650 robot to the sequence item's position when the step starts, then ends after one
 * tick that sends a link-active signal.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core.Base;
using BelraRa.Modules.Mil.Process.Parameters;
using System;

namespace BelraRa.Modules.Mil.Process.Steps
{
    internal sealed class S06 : MilStepBase
    {
        #region Constructors

        public S06(CoreBase core, MilParameters parameters)
            : base(core, parameters, "6")
        {
        }

        #endregion Constructors

        #region Methods

        protected override bool Start()
        {
            // When the 7650 is not communicating, Start returns false without sending a move or
            // setting an error.
            if (Instrument.Communication.Is7650Communicating)
            {
                try
                {
                    //-- this is for getting the sample on position.
                    Instrument.Instrument7650.RobotCommands.GotoPosition(SequenceItem.PositionName);

                }
                catch (Exception ex)
                {
                    // A robot error is reported through SetError with the flag set to true, and
                    // the step refuses to start.
                    SetError(ex.Message, true);
                    return false;
                }
            }
            else
            {
                return false;
            }
            return base.Start();
        }

        protected override void Tick()
        {
            SendLinkActive();
            StopTimer();
        }
        #endregion Methods
    }
}
