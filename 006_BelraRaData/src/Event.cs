namespace BelraRa.Data
{
    using System;

    /// <summary>
    /// When one step of a run started and ended, and the error it ended with.
    /// </summary>
    public partial class Event
    {
        public long EventId { get; set; }
        public long HeaderId { get; set; }
        public string Step { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public long DurationInSeconds { get; set; }
        public string Error { get; set; }
    }
}
