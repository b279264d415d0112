using System;
using Belrador.IMS.Controllers;

namespace Belrador.IMS.Valves.Base
{
    /// <summary>
    /// Settings shared by every rotary valve: the drive that turns it, how many motor steps make
    /// one turn, the encoder voltage of one full turn, and how attempts to reach a position are
    /// spaced and limited.
    /// </summary>
    public abstract class ValveParametersModelBase
    {
        protected ValveParametersModelBase(String name, IMSController controller, String logsPath)
        {
            Name = name;
            Controller = controller;
            LogsPath = logsPath;
        }

        /// <summary>
        /// Time a move is given to reach its position before the next attempt is sent.
        /// </summary>
        public TimeSpan AttemptDelay { get; set; }

        public IMSController Controller { get; }

        /// <summary>
        /// Folder of the valve's move log; no log is written when it is empty.
        /// </summary>
        public String LogsPath { get; }

        /// <summary>
        /// Attempts allowed before the move fails; 0 allows any number.
        /// </summary>
        public Byte MaxAttemptsCount { get; set; }

        public String Name { get; }

        public Int32 StepsPerFullRotation { get; set; }

        /// <summary>
        /// Encoder voltage over one full turn of the valve.
        /// </summary>
        public Double VoltageCap { get; set; }
    }
}
