namespace BelraRa.Data
{
    /// <summary>
    /// A run-level value of the kind its OtherDataPointTypeId names.
    /// </summary>
    public partial class OtherDataPoint
    {
        public long OtherDataPointId { get; set; }
        public long HeaderId { get; set; }
        public long OtherDataPointTypeId { get; set; }
        public string Value { get; set; }
    }
}
