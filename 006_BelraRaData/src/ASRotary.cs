namespace BelraRa.Data
{
    /// <summary>
    /// The rotary autosampler's zones at the end of one step of a run.
    /// </summary>
    public partial class ASRotary
    {
        public long ASRotaryId { get; set; }
        public long HeaderId { get; set; }
        public string Step { get; set; }
        public string Inlet { get; set; }
        public double? RotaryValve { get; set; }
        public double? RotaryValveSetpoint { get; set; }
        public double? TransferLine { get; set; }
        public double? TransferLineSetpoint { get; set; }
        public double? Sample { get; set; }
        public double? SampleSetpoint { get; set; }
    }
}
