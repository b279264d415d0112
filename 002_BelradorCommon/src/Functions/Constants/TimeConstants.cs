/*
 * Time counts: minutes per day works out to 60 × 24 = 1440, and minutes per hour to 1440 / 24 =
 * 60.
 */
namespace Belrador.Common.Functions.Constants
{
    public static class TimeConstants
    {
        public const double SECS_IN_MIN = 60;
        public const double MINS_IN_HOUR = (MINS_IN_DAY / 24);
        public const double MINS_IN_DAY = (SECS_IN_MIN * 24);
    }
}
