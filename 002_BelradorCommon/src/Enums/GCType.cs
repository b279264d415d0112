/*
 * Chromatograph makes; Unknown is zero and the default, and Agilent6890 is 7.
 */
namespace Belrador.Common.Enums
{
    public enum GCType
    {
        Unknown = 0,

        Agilent5890,

        Agilent,

        Shimadzu,

        Thermo,

        ThermoGCUltra,

        Varian,

        Agilent6890
    }
}
