/*
 * Homes the 7650 robot as a step with id "0". Start raises the gripper and sends Home only if the
 * raise reports success, then hands over to the base start. Every tick first sends link active.
 * After at least one second, a single check of the home flag either records an error with the X/Y
 * position or passes, and the timer stops either way.
 */
using Belrador.Common.Globalization.Dictionaries;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Models.Steps.Base;
using System;
using static Belrador.Common.Globalization.Dictionaries.ErrorDictionary;
using Core = BelraRa.Models.Core;

namespace BelraRa.Modules.Sequence.Process.Steps
{
    internal class Homing : StepBase
    {
        internal Homing(Core.Base.CoreBase core, IProcessStatusPublisher processStatusPublisher) : base(core, processStatusPublisher, "0")
        {
            this.UniqueId = "0";
            this.Description = "Homing";
        }

        protected override void OnTickBeginning()
        {
            SendLinkActive();
        }

        protected override bool Start()
        {
            try
            {
                SetStatus("Homing");

                if (this.Instrument.Instrument7650.RobotCommands.RaiseGripper())
                    this.Instrument.Instrument7650.RobotCommands.Home();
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
            try
            {
                // Ticks under one second return early, so the home check happens once, on the
                // first tick at or after one second.
                if (this.Elapsed.TotalSeconds < 1)
                    return;

                if (!Instrument.Instrument7650.Locations.IsHome)
                {
                    SetError($"{ErrorDictionary.GetErrorMessage(ProcessError.Process7650NotHome)} X:{Instrument.Instrument7650.XPosition} Y:{Instrument.Instrument7650.YPosition}", true);
                }

                StopTimer();
            }
            catch (Exception ex)
            {
                SetError(ex.Message, true);
            }
        }
    }
}
