namespace Belrador.IMS.Enums
{
    /// <summary>
    /// Commands sent to an IMS motor drive. The two-letter members are the drive's own mnemonics
    /// and go out as their names; the named members are variables of the program loaded in the
    /// rotary valve drive (see <see cref="Belrador.IMS.Models.IMSModel"/>).
    /// </summary>
    public enum IMSCommands
    {
        /// <summary>Execute the program at a label (the status poll runs label M1).</summary>
        GB,

        /// <summary>Header: sets the fields of the status line the drive prints.</summary>
        GH,

        /// <summary>Hold current, in percent.</summary>
        HC,

        /// <summary>Home to the home switch, in the direction given.</summary>
        HM,

        /// <summary>Output 2 (the 7410 gripper: 1 lowers it, 0 raises it).</summary>
        I2,

        /// <summary>Move to an absolute position, in steps.</summary>
        MA,

        /// <summary>Move relative to the present position, in steps.</summary>
        MR,

        /// <summary>Position offset: sets the present position counter.</summary>
        OF,

        /// <summary>Run current, in percent.</summary>
        RC,

        /// <summary>Clears the stall flag.</summary>
        SS,

        /// <summary>Maximum velocity, in steps per second.</summary>
        VL,

        /// <summary>Selects the rotary valve whose motor the drive turns (0 none, 1 stream, 2 trap, 3 loop).</summary>
        SetRotaryValveMotorControl,

        /// <summary>Turns the selected valve motor by a number of steps; the move stops early on the float switch.</summary>
        SetStepCountFloatSwitch
    }
}
