/*
 * Holds one row of heated-zone data: for each zone, a reading and a matching setpoint, all
 * nullable, tagged with the Step text and the HeaderId it belongs to.
 */
namespace BelraRa.Data
{
    /// <summary>
    /// The heated zones' readings and setpoints at the end of one step of a run.
    /// </summary>
    public partial class ZoneTemperature
    {
        public long ZoneTemperatureId { get; set; }
        public long HeaderId { get; set; }
        /// <summary>
        /// Step is free text rather than an enum, so any step name is accepted.
        /// </summary>
        public string Step { get; set; }
        /// <summary>
        /// The value is nullable, so a zone with no reading stays null rather than reading 0; the
        /// same holds for every zone and setpoint below.
        /// </summary>
        public double? M1 { get; set; }
        public double? M1Setpoint { get; set; }
        public double? M2 { get; set; }
        public double? M2Setpoint { get; set; }
        public double? M3 { get; set; }
        public double? M3Setpoint { get; set; }
        public double? M4 { get; set; }
        public double? M4Setpoint { get; set; }
        public double? M1BulkHead { get; set; }
        public double? M1BulkHeadSetpoint { get; set; }
        public double? M2BulkHead { get; set; }
        public double? M2BulkHeadSetpoint { get; set; }
        public double? FrontRotaryValvePlate { get; set; }
        public double? FrontRotaryValvePlateSetpoint { get; set; }
        public double? BackRotaryValvePlate { get; set; }
        public double? BackRotaryValvePlateSetpoint { get; set; }
        public double? GCTransferLine { get; set; }
        public double? GCTransferLineSetpoint { get; set; }
        public double? SampleTransferLine { get; set; }
        public double? SampleTransferLineSetpoint { get; set; }
    }
}
