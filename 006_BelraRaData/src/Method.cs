namespace BelraRa.Data
{
    /// <summary>
    /// One method setting of a run, stored as text under its parameter name.
    /// </summary>
    public partial class Method
    {
        public long MethodId { get; set; }
        public long HeaderId { get; set; }
        public long MethodParameterId { get; set; }
        public string Value { get; set; }

        public virtual MethodParameter MethodParameter { get; set; }
    }
}
