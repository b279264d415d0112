namespace BelraRa.Data
{
    /// <summary>
    /// The names of the flow types; the ids are the FlowTypes values.
    /// </summary>
    public partial class FlowType
    {
        public long FlowTypeId { get; set; }
        public string Value { get; set; }
    }
}
