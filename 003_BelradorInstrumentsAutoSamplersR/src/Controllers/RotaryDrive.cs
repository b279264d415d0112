using System;
using System.Globalization;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;

namespace Belrador.Instruments.AutoSamplers.Rotary.Controllers
{
    /// <summary>
    /// The IMS drive that turns an autosampler's rotary valve: moves are sent as steps and the
    /// drive's status poll reports the step counter back, from which the port is read. Port 0
    /// is the drive stand-in.
    /// </summary>
    public sealed class RotaryDrive
    {
        /// <summary>
        /// The label of the drive program that prints the status lines.
        /// </summary>
        private const string STATUS_LABEL = "M1";

        private readonly MForce _Drive;
        private readonly IMSModel _Model = new IMSModel();

        public RotaryDrive(byte comport)
        {
            _Drive = new MForce(comport);
        }

        public byte Comport => _Drive.Comport;

        public bool IsStalled => _Model.IsStalled;

        public void WriteCommand(IMSCommands command, string value)
        {
            lock (_Drive)
                _Drive.Write(_Model.ConvertToBuffer(command, value, false));
        }

        /// <summary>
        /// Asks the drive for its status and returns its step counter; null until the drive has
        /// reported one.
        /// </summary>
        public long? ReadSteps()
        {
            lock (_Drive)
            {
                _Drive.Write(_Model.ConvertToBuffer(IMSCommands.GB, STATUS_LABEL, false));
                _Model.Process(_Drive.ReadExisting, false);
            }

            if (long.TryParse(_Model.P, NumberStyles.Integer, CultureInfo.InvariantCulture, out var steps)) return steps;
            return null;
        }

        public void MoveAbsolute(long steps)
        {
            WriteCommand(IMSCommands.MA, steps.ToString(CultureInfo.InvariantCulture));
        }

        public void MoveRelative(long steps)
        {
            WriteCommand(IMSCommands.MR, steps.ToString(CultureInfo.InvariantCulture));
        }
    }
}
