/*
 * Each row belongs to a run through HeaderId and to a flow type through FlowTypeId, which the
 * FlowType navigation property mirrors. Volume and flow rate pair the actual value with its
 * setpoint. Pressures and DAC values pair initial with final. Among the measurements, only
 * DurationInSeconds is required.
 */
namespace BelraRa.Data
{
    /// <summary>
    /// A gas flow of one step of a run; FlowTypeId holds a FlowTypes value.
    /// </summary>
    public partial class Flow
    {
        public long FlowId { get; set; }
        public long HeaderId { get; set; }
        public long FlowTypeId { get; set; }
        public string Step { get; set; }
        public double? Volume { get; set; }
        public double? VolumeSetpoint { get; set; }
        public double? FlowRate { get; set; }
        public double? FlowRateSetpoint { get; set; }
        public long DurationInSeconds { get; set; }
        public double? InitialSystemPressure { get; set; }
        public double? FinalSystemPressure { get; set; }
        public double? InitialReservoirPressure { get; set; }
        public double? FinalReservoirPressure { get; set; }
        public long? InitialProportionalValveDAC { get; set; }
        public long? FinalProportionalValveDAC { get; set; }

        public virtual FlowType FlowType { get; set; }
    }
}
