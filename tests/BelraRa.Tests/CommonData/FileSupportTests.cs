/*
 * Checks when a new database file is made by copying a blank one. The tests expect a copy into a
 * missing or empty target, from a blank file that exists and has contents. Any other case returns
 * false and leaves the files as they were. Each test works in its own temporary directory, removed
 * in Dispose.
 */
using System;
using System.IO;
using Belrador.Common.Data.Support;
using Xunit;

namespace BelraRa.Tests.CommonData
{
    public class FileSupportTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-files-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        /// <summary>
        /// Puts every file name under the test's own directory.
        /// </summary>
        private string PathOf(string name) => Path.Combine(_Directory, name);

        [Fact]
        public void ANewDatabaseIsCopiedFromTheBlankOne()
        {
            File.WriteAllText(PathOf("blank.db"), "schema");

            Assert.True(FileSupport.CreateNewDatabaseFromBlankDatabase(PathOf("blank.db"), PathOf("new.db")));
            Assert.Equal("schema", File.ReadAllText(PathOf("new.db")));
        }

        [Fact]
        public void AnEmptyTargetIsReplacedButAFilledOneIsKept()
        {
            File.WriteAllText(PathOf("blank.db"), "schema");
            File.WriteAllText(PathOf("empty.db"), string.Empty);
            File.WriteAllText(PathOf("filled.db"), "runs");

            Assert.True(FileSupport.CreateNewDatabaseFromBlankDatabase(PathOf("blank.db"), PathOf("empty.db")));
            // A target that already holds data is not overwritten: the call returns false and the
            // old contents stay.
            Assert.False(FileSupport.CreateNewDatabaseFromBlankDatabase(PathOf("blank.db"), PathOf("filled.db")));
            Assert.Equal("runs", File.ReadAllText(PathOf("filled.db")));
        }

        [Fact]
        public void NothingIsCopiedFromAMissingOrEmptyBlankDatabase()
        {
            File.WriteAllText(PathOf("blank.db"), string.Empty);

            Assert.False(FileSupport.CreateNewDatabaseFromBlankDatabase(PathOf("blank.db"), PathOf("new.db")));
            Assert.False(FileSupport.CreateNewDatabaseFromBlankDatabase(PathOf("none.db"), PathOf("new.db")));
            // Neither failed call may leave a new file behind.
            Assert.False(File.Exists(PathOf("new.db")));
        }
    }
}
