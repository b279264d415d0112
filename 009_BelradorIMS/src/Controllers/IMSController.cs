using System;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;
using Prism.Events;

namespace Belrador.IMS.Controllers
{
    /// <summary>
    /// Sends commands to the IMS drive that turns the rotary valves. Which valve a command turns
    /// is chosen beforehand with <see cref="IMSCommands.SetRotaryValveMotorControl"/>.
    /// </summary>
    public class IMSController
    {
        #region Fields

        private readonly MForce _Drive;
        private readonly IMSModel _Model = new IMSModel();

        #endregion Fields

        #region Constructors

        /// <param name="instrumentType">Kind of drive; the valve drive is an MForce.</param>
        /// <param name="comport">COM port number of the drive; 0 when no drive is attached.</param>
        public IMSController(IEventAggregator eventAggregator, InstrumentType instrumentType, Byte comport)
        {
            _Drive = new MForce(comport);
        }

        #endregion Constructors

        #region Properties

        public Byte Comport => _Drive.Comport;

        #endregion Properties

        #region Methods

        public void WriteCommand(IMSCommands command, String value)
        {
            lock (_Drive)
                _Drive.Write(_Model.ConvertToBuffer(command, value, false));
        }

        /// <summary>
        /// Sends a command whose value is itself a command's mnemonic.
        /// </summary>
        public void WriteCommand(IMSCommands command, IMSCommands value) => WriteCommand(command, IMSModel.GetMnemonic(value));

        #endregion Methods
    }
}
