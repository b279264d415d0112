using System;
using System.IO.Ports;
using Devices;

namespace Belrador.IMS.Controllers
{
    /// <summary>
    /// Serial link to an IMS MForce drive. Port 0 is the program's setting for "no drive
    /// attached": the link then talks to the drive stand-in.
    /// </summary>
    public class MForce
    {
        #region Fields

        /// <summary>
        /// A reply within this time counts as the drive communicating.
        /// </summary>
        private static readonly TimeSpan CommunicationTimeout = TimeSpan.FromSeconds(3);

        private readonly ImsDrive _Drive;
        private readonly SerialPort _SerialPort;
        private DateTime _LastReply = DateTime.MinValue;

        #endregion Fields

        #region Constructors

        public MForce(Byte comport)
        {
            Comport = comport;

            if (comport == 0)
                _Drive = new ImsDrive();
            else
            {
                _SerialPort = new SerialPort("COM" + comport, 9600, Parity.None, 8, StopBits.One);
                _SerialPort.Open();
            }
        }

        #endregion Constructors

        #region Properties

        public Int32 BytesToRead => _Drive?.BytesToRead ?? _SerialPort.BytesToRead;

        public Byte Comport { get; }

        /// <summary>
        /// True while the port is open and the drive has answered within the last three seconds.
        /// </summary>
        public Boolean IsCommunicating => IsOpen && DateTime.Now - _LastReply < CommunicationTimeout;

        public Boolean IsOpen => _Drive != null || _SerialPort.IsOpen;

        /// <summary>
        /// Everything the drive has sent since the last read.
        /// </summary>
        public String ReadExisting
        {
            get
            {
                String text = _Drive != null ? _Drive.ReadExisting() : _SerialPort.ReadExisting();

                if (text.Length > 0)
                    _LastReply = DateTime.Now;

                return text;
            }
        }

        #endregion Properties

        #region Methods

        public void Write(String text)
        {
            if (_Drive != null)
                _Drive.Write(text);
            else
                _SerialPort.Write(text);
        }

        public void Write(Byte[] buffer)
        {
            if (_Drive != null)
                _Drive.Write(System.Text.Encoding.ASCII.GetString(buffer));
            else
                _SerialPort.Write(buffer, 0, buffer.Length);
        }

        #endregion Methods
    }
}
