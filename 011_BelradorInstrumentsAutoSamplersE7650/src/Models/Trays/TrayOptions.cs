namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    /// <summary>
    /// The trays that can stand in the A and B places of the 7650. A tray name gives its vial
    /// pitch and the number of vials: LT115_086 holds 86 vials 11.5 mm apart. LT series are the
    /// large trays, ST series the small ones, ELT series the extended large ones. Six and Tray6Lx6
    /// are other names of the 6 L tray LT900_006.
    /// </summary>
    public enum TrayOptions
    {
        None = 0,
        LT115_086,
        LT119_086,
        LT158_053,
        LT197_040,
        LT248_024,
        LT280_018,
        LT280_018_400,
        LT301_018,
        LT384_010,
        LT407_010,
        LT900_006,
        LTTB_016,
        ST115_086,
        ST119_086,
        ST158_053,
        ST197_040,
        ST248_024,
        ST280_018,
        ST301_018,
        ST384_010,
        ST407_010,
        ELT384_012,
        ELT403_012,
        ELT282_021,
        FixedC,
        FixedD,
        FixedOven,
        Fixed,
        Six = LT900_006,
        Tray6Lx6 = LT900_006,
        SixLeeTray = 31,
        SixLeeTrayWithSelectTray,
        TraxB,
        StlcE7650,
        StlcK1,
        StlcB,
        Unknown
    }
}
