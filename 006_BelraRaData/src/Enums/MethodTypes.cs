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
        CTSC117
    }
}
