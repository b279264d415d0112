namespace BelraRa.Data
{
    /// <summary>
    /// The database schema's version; the last row is the current one.
    /// </summary>
    public partial class Version
    {
        public long VersionId { get; set; }
        public string DatabaseVersion { get; set; }
    }
}
