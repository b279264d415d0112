/*
 * Meters times 3.2808 gives feet, so 2 m is 6.5616 ft.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class LengthConstants
    {
        public const double METER_TO_FOOT = 3.2808;
    }
}
