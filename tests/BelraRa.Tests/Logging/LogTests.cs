/*
 * Checks that DebugLog writes exceptions and plain messages into a single file in the given
 * folder, and that LogWriter replaces a report when not appending. Each test gets its own
 * temporary folder, which Dispose removes.
 */
using System;
using System.IO;
using Belrador.Logging;
using Xunit;

namespace BelraRa.Tests.Logging
{
    public class LogTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-logs-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        [Fact]
        public void AnExceptionIsLoggedWithItsMessageItsTypeAndItsCause()
        {
            var ex = new InvalidOperationException("valve stalled", new TimeoutException("no answer"));

            DebugLog.WriteToLog(_Directory, ex, "Trap valve");
            DebugLog.WriteToLog(_Directory, "Sequence Item #3 Error: no flow", "Database");

            // Assert.Single requires both writes to have gone into the one file in the folder.
            string log = File.ReadAllText(Assert.Single(Directory.GetFiles(_Directory)));
            Assert.Contains("Trap valve", log);
            Assert.Contains("System.InvalidOperationException: valve stalled", log);
            // The inner exception is written too, with its type.
            Assert.Contains("System.TimeoutException: no answer", log);
            Assert.Contains("[Database] Sequence Item #3 Error: no flow", log);
        }

        [Fact]
        public void AReportWrittenWithoutAppendReplacesTheLastOne()
        {
            // The reports subfolder does not exist beforehand; the test leaves it to the write to
            // create.
            string path = Path.Combine(_Directory, "reports", "C2StepReport.csv");

            LogWriter.WriteToFile(path, new[] { "Step,Time", "S01,10" }, false, false);
            LogWriter.WriteToFile(path, new[] { "Step,Time", "S02,20" }, false, false);

            Assert.Equal(new[] { "Step,Time", "S02,20" }, File.ReadAllLines(path));
        }
    }
}
