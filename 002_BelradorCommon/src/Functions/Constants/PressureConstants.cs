/*
 * Factors that turn an absolute psi reading into other units by multiplying; 14.7 psia times the
 * torr factor gives about 760.2 torr.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class PressureConstants
    {
        public const double SEA_LEVEL_PSIA = 14.7;

        public const double PSIA_TO_INCH_HG = 2.0360206576;

        public const double PSIA_TO_TORR = 51.71493186;
        public const double PSIA_TO_MILLIMETER_HG = 51.714924102;
        public const double PSIA_TO_MILLIBAR = 68.9475728;

        public const double PSIA_TO_KILOPASCAL = 6.89475728;
    }
}
