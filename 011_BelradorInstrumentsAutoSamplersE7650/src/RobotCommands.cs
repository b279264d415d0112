using System;
using System.Globalization;
using System.Linq;
using Belrador.IMS.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.Instruments.AutoSamplers.Rotary.Controllers;

namespace Belrador.Instruments.AutoSamplers.E7650
{
    /// <summary>
    /// Moves the 7650 robot. The X drive carries the gripper along X and closes it (its output 2;
    /// its input 2 reports a vial in the gripper); the Y drive carries it along Y and lowers it
    /// (its output 2, as on the 7410; its input 2 reports the gripper down). A place is named the
    /// way a sequence names it: a tray letter and a number ("A5", "B12"), the bake and flush ports
    /// F1 and F2, the fixed vials F3 to F5, C1 to C9 and D1 to D9, and the oven places O1 to O6,
    /// of which O2 is the heated sample place. The first vial of each tray and every fixed place
    /// are taught (<see cref="FixedPositionsModel"/>). Every move raises the gripper first.
    /// </summary>
    public sealed class RobotCommands
    {
        #region Fields

        public const string OVEN_POSITION = "O2";

        /// <summary>Input 2 of a drive (bit value 2).</summary>
        private const int INPUT_2 = 2;

        private static readonly TimeSpan MoveTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(100);

        private readonly RotaryDrive _XDrive;
        private readonly RotaryDrive _YDrive;
        private readonly IConfiguration _Configuration;
        private readonly Func<FixedPositionsModel> _TaughtPositions;

        #endregion Fields

        #region Constructors

        public RobotCommands(RotaryDrive xDrive, RotaryDrive yDrive, IConfiguration configuration, Func<FixedPositionsModel> taughtPositions)
        {
            _XDrive = xDrive;
            _YDrive = yDrive;
            _Configuration = configuration;
            _TaughtPositions = taughtPositions;
        }

        #endregion Constructors

        #region Properties

        /// <summary>The X the robot was last sent to, in steps.</summary>
        public int XSetpoint { get; private set; }

        /// <summary>The Y the robot was last sent to, in steps.</summary>
        public int YSetpoint { get; private set; }

        public int XPosition => (int)(_XDrive.ReadSteps() ?? 0);

        public int YPosition => (int)(_YDrive.ReadSteps() ?? 0);

        /// <summary>The depth, in Z steps, the gripper was lowered to; 0 while it is raised.</summary>
        public int ZPosition { get; private set; }

        public bool IsGripperRaised
        {
            get
            {
                _YDrive.Poll();
                return (_YDrive.Inputs & INPUT_2) == 0;
            }
        }

        public bool IsSampleDetected
        {
            get
            {
                _XDrive.Poll();
                return (_XDrive.Inputs & INPUT_2) != 0;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Raises the gripper and moves over the named place; true once the drives report it
        /// there.
        /// </summary>
        public bool GotoPosition(string positionName)
        {
            var position = GetPosition(positionName);
            if (!RaiseGripper()) return false;

            XSetpoint = position.X;
            YSetpoint = position.Y;
            _XDrive.MoveAbsolute(position.X);
            _YDrive.MoveAbsolute(position.Y);

            return WaitFor(() => XPosition == position.X && YPosition == position.Y);
        }

        /// <summary>
        /// Moves over the named place and lowers the gripper into it.
        /// </summary>
        public bool MoveToSamplePosition(string positionName)
        {
            return GotoPosition(positionName) && LowerGripper(positionName);
        }

        /// <summary>
        /// Lowers the gripper to the depth set for what stands at the named place; an empty name
        /// lowers it to the depth with no sample.
        /// </summary>
        public bool LowerGripper(string positionName)
        {
            var depth = GetDepth(positionName);
            _YDrive.WriteCommand(IMSCommands.I2, "1");
            if (!WaitFor(() => !IsGripperRaised)) return false;

            ZPosition = depth;
            return true;
        }

        public bool RaiseGripper()
        {
            _YDrive.WriteCommand(IMSCommands.I2, "0");
            if (!WaitFor(() => IsGripperRaised)) return false;

            ZPosition = 0;
            return true;
        }

        public void GripperOn()
        {
            _XDrive.WriteCommand(IMSCommands.I2, "1");
        }

        public void GripperOff()
        {
            _XDrive.WriteCommand(IMSCommands.I2, "0");
        }

        /// <summary>
        /// Moves over the oven's heated sample place, ready for the gripper to go in.
        /// </summary>
        public bool OpenOven()
        {
            return GotoPosition(OVEN_POSITION);
        }

        /// <summary>
        /// Takes the gripper back out of the oven.
        /// </summary>
        public bool CloseOven()
        {
            return RaiseGripper();
        }

        /// <summary>
        /// Carries the vial at the named place into the oven's sample place.
        /// </summary>
        public bool MoveToOven(string positionName)
        {
            return Carry(positionName, OVEN_POSITION);
        }

        /// <summary>
        /// Carries the vial in the oven's sample place back to the named place.
        /// </summary>
        public bool RemoveFromOven(string positionName)
        {
            return Carry(OVEN_POSITION, positionName);
        }

        /// <summary>
        /// Sends both drives to their home switches (the gripper is to be raised first).
        /// </summary>
        public void Home()
        {
            _XDrive.WriteCommand(IMSCommands.HM, "1");
            _YDrive.WriteCommand(IMSCommands.HM, "1");
            XSetpoint = 0;
            YSetpoint = 0;
        }

        public void ClearStalls()
        {
            _XDrive.WriteCommand(IMSCommands.SS, string.Empty);
            _YDrive.WriteCommand(IMSCommands.SS, string.Empty);
        }

        public void MoveXRelative(int steps)
        {
            XSetpoint += steps;
            _XDrive.MoveRelative(steps);
        }

        public void MoveYRelative(int steps)
        {
            YSetpoint += steps;
            _YDrive.MoveRelative(steps);
        }

        /// <summary>Run current of the X drive, in percent.</summary>
        public void SetXAxisRunCurrent(int percent)
        {
            _XDrive.WriteCommand(IMSCommands.RC, percent.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Run current of the Y drive, in percent.</summary>
        public void SetYAxisRunCurrent(int percent)
        {
            _YDrive.WriteCommand(IMSCommands.RC, percent.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The place of this name with the trays and fixtures fitted. A name of no fitted tray or
        /// fixture, or a number outside its tray, is refused.
        /// </summary>
        public Position GetPosition(string positionName)
        {
            var name = (positionName ?? string.Empty).Trim().ToUpperInvariant();
            var letters = new string(name.TakeWhile(char.IsLetter).ToArray());
            if (!int.TryParse(name.Substring(letters.Length), NumberStyles.None, CultureInfo.InvariantCulture, out var number))
                throw new ArgumentException($"'{positionName}' names no place of the 7650.", nameof(positionName));

            return GetTray(letters).GetPosition(number);
        }

        private TrayBase GetTray(string letter)
        {
            var taught = _TaughtPositions();
            switch (letter)
            {
                case "A": return TrayFactory.Create(_Configuration.TrayA, taught?.GetItem("A1")?.X ?? 0, taught?.GetItem("A1")?.Y ?? 0, false);
                case "B": return TrayFactory.Create(_Configuration.TrayB, taught?.GetItem("B1")?.X ?? 0, taught?.GetItem("B1")?.Y ?? 0, true);
                case "F": return new FixedPositions(taught);
                case "C" when _Configuration.IsFixedCEnabled: return new FixedCPositions(taught);
                case "D" when _Configuration.IsFixedDEnabled: return new FixedDPositions(taught);
                case "O" when _Configuration.OvenType != OvenTypes.None: return new FixedOvenPositions(taught);
                default: throw new ArgumentException($"No tray or fixture '{letter}' is fitted to the 7650.", nameof(letter));
            }
        }

        /// <summary>
        /// The Z depth set for what stands at the place: F1 (bake port) has its own, the other
        /// F places and C and D the fixed vial depth, the oven its own, and a tray's vials the
        /// depth of their size, told by the tray's vial pitch. No place is the no-sample depth.
        /// </summary>
        private int GetDepth(string positionName)
        {
            if (string.IsNullOrWhiteSpace(positionName)) return _Configuration.ZAxisNoSample;

            var name = positionName.Trim().ToUpperInvariant();
            if (name == "F1") return _Configuration.ZAxisF1;

            switch (name[0])
            {
                case 'F':
                case 'C':
                case 'D':
                    return _Configuration.ZAxisFixedCD;
                case 'O':
                    return _Configuration.ZAxisOven;
                case 'A':
                    return GetVialDepth(_Configuration.TrayA);
                case 'B':
                    return GetVialDepth(_Configuration.TrayB);
                default:
                    return _Configuration.ZAxisNoSample;
            }
        }

        private int GetVialDepth(TrayOptions tray)
        {
            switch (tray)
            {
                case TrayOptions.LT115_086:
                case TrayOptions.LT119_086:
                case TrayOptions.ST115_086:
                case TrayOptions.ST119_086:
                    return _Configuration.ZAxis20ml;
                case TrayOptions.LT158_053:
                case TrayOptions.ST158_053:
                    return _Configuration.ZAxis40ml;
                case TrayOptions.LT197_040:
                case TrayOptions.ST197_040:
                    return _Configuration.ZAxis60ml;
                case TrayOptions.ELT282_021:
                    return _Configuration.ZAxis50mlHDS;
                case TrayOptions.LT248_024:
                case TrayOptions.ST248_024:
                    return _Configuration.ZAxis125ml;
                case TrayOptions.LT280_018:
                case TrayOptions.LT301_018:
                case TrayOptions.ST280_018:
                case TrayOptions.ST301_018:
                    return _Configuration.ZAxis250ml;
                case TrayOptions.LT280_018_400:
                case TrayOptions.LT384_010:
                case TrayOptions.LT407_010:
                case TrayOptions.ST384_010:
                case TrayOptions.ST407_010:
                case TrayOptions.ELT384_012:
                case TrayOptions.ELT403_012:
                    return _Configuration.ZAxis500ml;
                case TrayOptions.LT900_006:
                case TrayOptions.SixLeeTray:
                case TrayOptions.SixLeeTrayWithSelectTray:
                    return _Configuration.ZAxis1400ml;
                default:
                    return _Configuration.ZAxisNoSample;
            }
        }

        /// <summary>
        /// Picks the vial up at one place and sets it down at another.
        /// </summary>
        private bool Carry(string from, string to)
        {
            if (!MoveToSamplePosition(from)) return false;
            GripperOn();
            if (!WaitFor(() => IsSampleDetected)) return false;
            if (!MoveToSamplePosition(to)) return false;
            GripperOff();
            return RaiseGripper();
        }

        private static bool WaitFor(Func<bool> isDone)
        {
            var started = DateTime.Now;
            while (!isDone())
            {
                if (DateTime.Now - started > MoveTimeout) return false;
                System.Threading.Thread.Sleep(PollInterval);
            }
            return true;
        }

        #endregion Methods
    }
}
