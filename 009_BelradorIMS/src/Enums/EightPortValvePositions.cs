namespace Belrador.IMS.Enums
{
    /// <summary>
    /// Stop positions of the stream select (eight-port) rotary valve. The valve stops at its eight
    /// ports, Position1 to Position8, and at the eight half positions between them, Position9
    /// (port 1.5) to Position16 (port 8.5), which block the ports on either side. The value of a
    /// member is its position number, so position numbers can be cast to this enum.
    /// The named members below the numbered ones are the names the processes give to those same
    /// positions; each one equals the numbered position it stands for.
    /// </summary>
    public enum EightPortValvePositions
    {
        /// <summary>Position not known (no encoder voltage matches a position).</summary>
        Unknown = 0,

        /// <summary>Port 1.</summary>
        Position1 = 1,

        /// <summary>Port 2.</summary>
        Position2 = 2,

        /// <summary>Port 3.</summary>
        Position3 = 3,

        /// <summary>Port 4.</summary>
        Position4 = 4,

        /// <summary>Port 5.</summary>
        Position5 = 5,

        /// <summary>Port 6.</summary>
        Position6 = 6,

        /// <summary>Port 7.</summary>
        Position7 = 7,

        /// <summary>Port 8.</summary>
        Position8 = 8,

        /// <summary>Half position 1.5, between ports 1 and 2.</summary>
        Position9 = 9,

        /// <summary>Half position 2.5, between ports 2 and 3.</summary>
        Position10 = 10,

        /// <summary>Half position 3.5, between ports 3 and 4.</summary>
        Position11 = 11,

        /// <summary>Half position 4.5, between ports 4 and 5.</summary>
        Position12 = 12,

        /// <summary>Half position 5.5, between ports 5 and 6.</summary>
        Position13 = 13,

        /// <summary>Half position 6.5, between ports 6 and 7.</summary>
        Position14 = 14,

        /// <summary>Half position 7.5, between ports 7 and 8.</summary>
        Position15 = 15,

        /// <summary>Half position 8.5, between ports 8 and 1.</summary>
        Position16 = 16,

        /// <summary>Leave the valve where it is (no move, no CSV change).</summary>
        Ignore = 17,

        #region Other names of the same positions

        None = Unknown,
        UnInitialized = Ignore,
        UnGrounded = Ignore,

        One = Position1,
        Two = Position2,
        Three = Position3,
        Four = Position4,
        Five = Position5,
        Six = Position6,
        Seven = Position7,
        Ten = Position10,
        Eleven = Position11,

        Pos5 = Position5,
        Pos6 = Position6,
        Pos7 = Position7,
        Pos8 = Position8,
        Pos10 = Position10,
        S2 = Position2,
        S5 = Position5,
        S10 = Position10,
        P8P0 = Position8,
        P8P1 = Position16,
        Just16 = Position16,
        TwoDotFive = Position10,

        A = Position1,
        B = Position2,
        E = Position5,
        N = Position14,

        An1 = Position1,
        An2 = Position2,
        An4 = Position4,
        An5 = Position5,

        /// <summary>Inlets one to four sit on ports 5 to 8.</summary>
        InletOne = Position5,
        InletTwo = Position6,
        InletThree = Position7,
        InletFour = Position8,

        M1 = Position1,
        M1M2 = Position1,
        SampleAndM1 = Position1,
        Setpoint = Position1,
        Ambient = Position1,
        SyringeFill1 = Position1,
        SyringeFill2 = Position2,
        SyringeFill = Position5,
        Home = Position2,
        TwoSeconds = Position2,
        TrapToWaterTrap = Position2,
        MFCM2 = Position2,
        STDM2Flow = Position2,
        acq_start = Position2,
        Pos2_FWD_Undo_MFC_Flush = Position2,
        Inline = Position3,
        Reservoir = Position3,
        CtsEvacToWaterTrap = Position3,
        STDM3 = Position3,
        CalStd = Position4,
        AirStandardOrHighCalStdBleed = Position4,
        Pos4_FWD_Undo_Sweep_M3 = Position4,
        Flush = Position4,
        MountableArm2 = Position4,
        FWD_F1_to_Sweep_M1 = Position4,
        MFCM5 = Position5,
        Start = Position5,
        Backflush = Position5,
        StageOnePressureFill = Position5,
        MSD = Position7,
        InLetBlank = Position9,
        Preconc = Position10,
        Front = Position10,
        Standby = Position10,
        MountableExternal2 = Position10,
        ZeroDot625ToWaterTrap = Position10,
        Pos10_FWD_Normal = Position10,
        Trap1_TO_6SV_Rotary = Position10,
        M1Desorb_M2Desorb = Position10,
        M4M6 = Position10,
        ReservoirBypass = Position11,
        STDM1 = Position11,
        Vent = Position11,
        CoolC2 = Position11,
        RotaryValveBlockM1M2 = Position14,
        Closed = Position14,
        FillMethaneIsolation = Position16,

        #endregion
    }
}
