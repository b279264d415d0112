using System;
using System.Globalization;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;

namespace Belrador.Instruments.AutoSamplers.Rotary.Controllers
{
    /// <summary>
    /// The IMS drive of an autosampler axis (a rotary valve, or the 7650 robot's X or Y travel): moves are sent as steps and the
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

        /// <summary>
        /// The drive's inputs as last reported, one bit each; 0 until reported.
        /// </summary>
        public int Inputs => int.TryParse(_Model.IL, NumberStyles.Integer, CultureInfo.InvariantCulture, out var inputs) ? inputs : 0;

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
            Poll();
            if (long.TryParse(_Model.P, NumberStyles.Integer, CultureInfo.InvariantCulture, out var steps)) return steps;
            return null;
        }

        /// <summary>
        /// Asks the drive for its status and takes in what it reports.
        /// </summary>
        public void Poll()
        {
            lock (_Drive)
            {
                _Drive.Write(_Model.ConvertToBuffer(IMSCommands.GB, STATUS_LABEL, false));
                _Model.Process(_Drive.ReadExisting, false);
            }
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
