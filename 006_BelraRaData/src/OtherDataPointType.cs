namespace BelraRa.Data
{
    /// <summary>
    /// The names of the other data points; the ids are the OtherDataPointTypes values.
    /// </summary>
    public partial class OtherDataPointType
    {
        public long OtherDataPointTypeId { get; set; }
        public string Value { get; set; }
    }
}
