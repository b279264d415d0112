/*
 * Volume kinds, with Error as zero and the default. Unknown shares that zero, so it cannot be told
 * apart from Error.
 */
namespace Belrador.Common.Enums
{
    public enum VolumeTypes
    {
        Error,
        Canister450mL,
        Canister600mL,
        Canister1L,
        Canister1_4L,
        Canister2_7L,
        Canister3_2L,
        Canister6L,
        Canister15L,
        Custom,
        /// <summary>
        /// Canister1_4LREV2 has value 10, after Custom at 9; adding members earlier would change
        /// stored numbers.
        /// </summary>
        Canister1_4LREV2,
        Reservoir1L,
        Reservoir3L,
        Reservoir4L,
        Reservoir10L,
        Torr,
        Milliliters,
        Unknown = Error
    }
}
