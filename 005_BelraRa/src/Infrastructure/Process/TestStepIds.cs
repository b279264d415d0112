namespace BelraRa.Infrastructure.Process
{
    /// <summary>
    /// Ids of the CTS test steps, spelt the way the other steps give theirs ("7", "12A").
    /// </summary>
    public static class TestStepIds
    {
        public const string TS02 = "2";
        public const string TS03 = "3";
        public const string TS04 = "4";
        public const string TS05 = "5";
        public const string TS06 = "6";
        public const string TS12AA = "12AA";
        public const string TS12B = "12B";
        public const string TS12C = "12C";
        public const string TS20 = "20";
        public const string TS20A = "20A";
    }
}
