/*
 * Checks the status line formatters and the error dictionary lookups. The constructor switches the
 * current culture to the invariant one and Dispose restores the saved culture. That way the
 * expected strings use a dot as decimal separator on any machine. xUnit builds a new instance per
 * test, so every test gets that setup and restore.
 */
using System;
using System.Globalization;
using Belrador.Common.Functions.Formats.DateTimes;
using Belrador.Common.Functions.Formats.Status;
using Xunit;
using static Belrador.Common.Globalization.Dictionaries.ErrorDictionary;

namespace BelraRa.Tests.Common
{
    public class FormatsTests : IDisposable
    {
        private readonly CultureInfo _Culture = CultureInfo.CurrentCulture;

        public FormatsTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose() => CultureInfo.CurrentCulture = _Culture;

        [Fact]
        public void StatusLinesShowActualThenSetpointInTheirUnit()
        {
            // Each line reads label, actual, setpoint in brackets, then unit. Seconds and
            // Temperatures round to whole numbers, so 4.4 shows as 4 and 31.6 as 32. Minutes keeps
            // two decimals and converts a TimeSpan, so 30 seconds reads 0.50.
            Assert.Equal("Flushing Loop 4 (6) sec", Seconds.Format("Flushing Loop", 4.4, 6));
            Assert.Equal("Flush PCS valve 12 (30) sec", Seconds.Format("Flush PCS valve", TimeSpan.FromSeconds(12), TimeSpan.FromSeconds(30)));
            Assert.Equal("System Bake Out 1.50 (10.00) min", Minutes.Format("System Bake Out", 1.5, 10));
            Assert.Equal("Preheat 0.50 (2.00) min", Minutes.Format("Preheat", TimeSpan.FromSeconds(30), TimeSpan.FromMinutes(2)));
            Assert.Equal("Cooling Trap 1 32 (30) °C", Temperatures.Format("Cooling Trap 1", 31.6, 30));
        }

        [Fact]
        public void AnErrorReadsTheSameByCodeAndByName()
        {
            // A numeric code and its ProcessError name must give the same message.
            // NotCommunicating shares its text with UnableToCommunicateWith7200, while 109 and 113
            // must differ.
            Assert.Equal(GetErrorMessage(109), GetErrorMessage(ProcessError.InvalidMethodName));
            Assert.Equal(GetErrorMessage(113), GetErrorMessage(ProcessError.InvalidPosition));
            Assert.Equal(GetErrorMessage(114), GetErrorMessage(ProcessError.InvalidHeatedSampleConfig));
            Assert.Equal(GetErrorMessage(ProcessError.NotCommunicating), GetErrorMessage(ProcessError.UnableToCommunicateWith7200));
            Assert.NotEqual(GetErrorMessage(109), GetErrorMessage(113));
        }
    }
}
