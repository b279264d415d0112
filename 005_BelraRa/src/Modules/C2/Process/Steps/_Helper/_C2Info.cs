/*
 * Holds the zone-temperature names as constants in nested static classes, one per zone and stage,
 * so steps refer to a path instead of a literal. Several texts repeat across paths. BulkHead and
 * YieldSensitiveTrap1 both use Preheat and Desorb, and Rotary shares M1M2 Temp with Trap2.M1M2.
 */
namespace BelraRa.Modules.C2.Process.Steps._Helper
{
    /// <summary>
    /// The names the C2 steps write into the CSV step values for the temperature a zone is held
    /// at, grouped by zone and stage.
    /// </summary>
    internal static class _C2Info
    {
        internal static class M1
        {
            internal static class BulkHead
            {
                internal const string PreheatTemperatureName = "Preheat";
                internal const string DesorbTemperatureName = "Desorb";
            }

            internal static class Rotary
            {
                /// <summary>
                /// Unlike BulkHead's plain Preheat, this name carries the M1 prefix, so the two
                /// preheat entries stay distinct.
                /// </summary>
                internal const string PreheatTemperatureName = "M1 Preheat";
                internal const string M1M2TemperatureName = "M1M2 Temp";
            }
        }

        internal static class C2
        {
            internal static class Purging
            {
                internal const string TemperatureName = "Purge";
            }
        }

        internal static class YieldSensitiveTrap1
        {
            internal static class Preheating
            {
                internal const string TemperatureName = "Preheat";
            }

            internal static class Desorbing
            {
                internal const string TemperatureName = "Desorb";
            }
        }

        internal static class Trap2
        {
            internal static class M1M2
            {
                internal const string TemperatureName = "M1M2 Temp";
            }
        }
    }
}
