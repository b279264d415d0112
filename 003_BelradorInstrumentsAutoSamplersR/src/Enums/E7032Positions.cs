namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// The thirty-two sample ports of a 7032; the value is the port number. Ports 1 to 16 sit on
    /// tower one, ports 17 to 32 on tower two.
    /// </summary>
    public enum E7032Positions
    {
        Undefined = 0,
        Position1 = 1,
        Position2 = 2,
        Position3 = 3,
        Position4 = 4,
        Position5 = 5,
        Position6 = 6,
        Position7 = 7,
        Position8 = 8,
        Position9 = 9,
        Position10 = 10,
        Position11 = 11,
        Position12 = 12,
        Position13 = 13,
        Position14 = 14,
        Position15 = 15,
        Position16 = 16,
        Position17 = 17,
        Position18 = 18,
        Position19 = 19,
        Position20 = 20,
        Position21 = 21,
        Position22 = 22,
        Position23 = 23,
        Position24 = 24,
        Position25 = 25,
        Position26 = 26,
        Position27 = 27,
        Position28 = 28,
        Position29 = 29,
        Position30 = 30,
        Position31 = 31,
        Position32 = 32
    }
}
