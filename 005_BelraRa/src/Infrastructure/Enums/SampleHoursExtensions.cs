/*
 * Labels a SampleHours value from its numeric value: "-- Select --" for None, the singular "hour"
 * for One, and "hours" otherwise.
 */
namespace BelraRa.Infrastructure.Enums
{
    public static class SampleHoursExtensions
    {
        public static string GetDisplayName(this SampleHours hours)
        {
            if (hours == SampleHours.None) return "-- Select --";
            if (hours == SampleHours.One) return $"{(int)hours} hour";
            return $"{(int)hours} hours";
        }
    }
}
