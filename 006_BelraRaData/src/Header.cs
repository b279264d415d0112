namespace BelraRa.Data
{
    using System;

    /// <summary>
    /// One run: the sequence item it came from and the run's own facts. Every other run table
    /// points at it through HeaderId.
    /// </summary>
    public partial class Header
    {
        public long HeaderId { get; set; }
        public long RunTypeId { get; set; }
        public string SequenceID { get; set; }
        public string UniqueGuid { get; set; }
        public string SampleName { get; set; }
        public string Tray { get; set; }
        public string Position { get; set; }
        public double InternalStandardVolume { get; set; }
        public double CalibrationStandardVolume { get; set; }
        public double SampleVolume { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? InjectTime { get; set; }
        public string MethodName { get; set; }
        public string SoftwareVersion { get; set; }
        public string SystemID { get; set; }
        public string SerialNumber { get; set; }
        public string Inlet { get; set; }
        public string AutoSampler { get; set; }
        public string AutoSamplerPosition { get; set; }
    }
}
