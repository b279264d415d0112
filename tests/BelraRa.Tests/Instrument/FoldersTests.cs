using System.IO;
using BelraRa.Infrastructure.Directories;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    [Collection("Program folders")]
    public sealed class FoldersTests
    {
        /// <summary>
        /// At start-up the program makes its folders: the 7650's taught positions folder first,
        /// then its own leak check and sequence folders, then the common ones (calibration,
        /// configuration, database, logs, methods).
        /// </summary>
        [Fact]
        public void CreatingTheProgramsFoldersMakesThe7650LeakCheckAndCommonFolders()
        {
            Paths.Current.CreateDirectories();

            Assert.True(Directory.Exists(Belrador.Instruments.AutoSamplers.E7650.Directories.Paths.Current.FixedPositions));
            Assert.True(Directory.Exists(Paths.Current.LeakChecks));
            Assert.True(Directory.Exists(Paths.Current.Sequences));
            Assert.True(Directory.Exists(Paths.Current.Calibration));
            Assert.True(Directory.Exists(Paths.Current.Logs));
            Assert.StartsWith(Paths.Current.ApplicationData, Paths.Current.LeakChecks);
        }
    }
}
