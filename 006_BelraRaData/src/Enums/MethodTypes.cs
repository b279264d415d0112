namespace BelraRa.Data.Enums
{
    /// <summary>
    /// The member order sets the values CTS=1, CTSC2=2, MIL=3, CTSC117=4, which differ from the
    /// converter's ToInt32 overload for enum values.
    /// </summary>
    public enum MethodTypes
    {
        NONE = 0,
        CTS,
        CTSC2,
        MIL,
        CTSC117,
        MIL3,
        DotMIL,

        /// <summary>
        /// The names other files give the same method types.
        /// </summary>
        ERROR = NONE,
        Cts = CTS,
        C2 = CTSC2,
        C117 = CTSC117,
        Mil = MIL,
        EPA_TO15 = CTS,
        EPA_TO14A = CTSC2,
        EPA_TO17 = CTSC117,
        cts_m2on = CTS,
        cts_c2_m2on = CTSC2,
        cts_c117_m2on = CTSC117
    }
}
