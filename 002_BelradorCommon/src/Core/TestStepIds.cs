namespace Belrador.Common.Core
{
    /// <summary>
    /// Ids of process steps, spelled as the step numbers the status lines and step lists show
    /// ("12B" for step 12B). A sub-step's group id is the id of its main step (TS20 for TS20A).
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
