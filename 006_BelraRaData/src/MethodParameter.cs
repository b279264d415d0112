namespace BelraRa.Data
{
    /// <summary>
    /// A method setting's name, shared by all runs.
    /// </summary>
    public partial class MethodParameter
    {
        public long MethodParameterId { get; set; }
        public string Value { get; set; }
    }
}
