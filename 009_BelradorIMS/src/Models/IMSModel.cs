using System;
using System.Text;
using Belrador.IMS.Enums;
using Prism.Mvvm;

namespace Belrador.IMS.Models
{
    /// <summary>
    /// What an IMS drive last reported, and the framing of the commands sent to it. A command goes
    /// out as "MNEMONIC value" ended by a carriage return; the drive's status program answers the
    /// poll with one "NAME=value" line per field (P position, MV moving, ST stalled, IL inputs,
    /// I2 output 2).
    /// </summary>
    public class IMSModel : BindableBase
    {
        #region Fields

        private String _I2;
        private String _IL;
        private Boolean _IsMoving;
        private Boolean _IsStalled;
        private String _MV;
        private String _P;
        private readonly StringBuilder _Received = new StringBuilder();

        #endregion Fields

        #region Properties

        public String I2
        {
            get => _I2;
            set => SetProperty(ref _I2, value);
        }

        public String IL
        {
            get => _IL;
            set => SetProperty(ref _IL, value);
        }

        public Boolean IsMoving
        {
            get => _IsMoving;
            set => SetProperty(ref _IsMoving, value);
        }

        public Boolean IsStalled
        {
            get => _IsStalled;
            set => SetProperty(ref _IsStalled, value);
        }

        public String MV
        {
            get => _MV;
            set => SetProperty(ref _MV, value);
        }

        public String P
        {
            get => _P;
            set => SetProperty(ref _P, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The drive's mnemonic for a command: the variables of the valve drive's program have
        /// their own two-letter names, every other command is sent as its name.
        /// </summary>
        public static String GetMnemonic(IMSCommands command)
        {
            switch (command)
            {
                case IMSCommands.SetRotaryValveMotorControl:
                    return "RV";
                case IMSCommands.SetStepCountFloatSwitch:
                    return "SF";
                default:
                    return command.ToString();
            }
        }

        /// <summary>
        /// Frames a command as ASCII bytes: "MNEMONIC value" and a carriage return, plus a line
        /// feed when <paramref name="appendLineFeed"/> is set.
        /// </summary>
        public Byte[] ConvertToBuffer(IMSCommands command, String value, Boolean appendLineFeed)
        {
            String text = String.IsNullOrEmpty(value) ? GetMnemonic(command) : GetMnemonic(command) + " " + value;

            return Encoding.ASCII.GetBytes(text + (appendLineFeed ? "\r\n" : "\r"));
        }

        /// <summary>
        /// Takes text read from the drive. Complete lines of the form NAME=value update the fields
        /// they name; an incomplete last line is kept until the rest of it arrives. Lines of any
        /// other form (echoes, prompts) are skipped. With <paramref name="notifyUnchanged"/> set,
        /// every field named in the text raises its change notice even if its value is the same.
        /// </summary>
        public void Process(String output, Boolean notifyUnchanged)
        {
            _Received.Append(output);

            String text = _Received.ToString();
            Int32 end = text.LastIndexOfAny(new[] { '\r', '\n' });

            if (end < 0)
                return;

            _Received.Remove(0, end + 1);

            foreach (String line in text.Substring(0, end).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                String[] parts = line.Split('=');

                if (parts.Length != 2)
                    continue;

                String name = parts[0].Trim();
                String value = parts[1].Trim();

                switch (name)
                {
                    case "P":
                        P = value;
                        break;
                    case "MV":
                        MV = value;
                        IsMoving = value == "1";
                        break;
                    case "ST":
                        IsStalled = value == "1";
                        name = nameof(IsStalled);
                        break;
                    case "IL":
                        IL = value;
                        break;
                    case "I2":
                        I2 = value;
                        break;
                    default:
                        continue;
                }

                if (notifyUnchanged)
                    RaisePropertyChanged(name);
            }
        }

        #endregion Methods
    }
}
