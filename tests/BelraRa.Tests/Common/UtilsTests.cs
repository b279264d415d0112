/*
 * Checks two shared utilities: a reflection-based property copy, and the one-time install of a
 * Unicard calibration file. Each test gets its own temporary root from xUnit's per-test instance,
 * and Dispose deletes it. TestPaths builds its folders under that root. TestFiles supplies a
 * resource manager whose text names the requested file, so the installed contents show where they
 * came from.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using Belrador.Common.Directories;
using Belrador.Common.Utils;
using Xunit;

namespace BelraRa.Tests.Common
{
    public class UtilsTests : IDisposable
    {
        private readonly string _Root = Directory.CreateTempSubdirectory("belrara-common-").FullName;

        public void Dispose() => Directory.Delete(_Root, true);

        private interface ISettings
        {
            double Cutoff { get; }
            string Name { get; }
        }

        private sealed class Settings : ISettings
        {
            public Settings() { }
            /// <summary>
            /// The copy constructor relies on CopyFromOther to fill Name, which has a private
            /// setter, so the test shows that privately set properties are written too.
            /// </summary>
            public Settings(ISettings copy) => ClassCopyUtil.CopyFromOther(copy, this);
            public double Cutoff { get; set; }
            public string Name { get; private set; }
            public void SetName(string name) => Name = name;
        }

        private sealed class TestPaths : PathsBase
        {
            public TestPaths(string root) : base(root) { }
            public override string ApplicationData => Combine(Data, "App");
        }

        private sealed class TextResources : ResourceManager
        {
            /// <summary>
            /// Any resource name returns text containing that name, which lets the test check that
            /// the installed file came from the resource.
            /// </summary>
            public override string GetString(string name, CultureInfo culture) => "calibration of " + name;
        }

        private sealed class TestFiles : FilesBase<TestPaths>
        {
            public TestFiles(TestPaths paths) : base(paths) { }
            protected override ResourceManager ResourceManager { get; } = new TextResources();
            /// <summary>
            /// Exposes the protected InstallUnicard so the test can call it directly.
            /// </summary>
            public void Install(string name) => InstallUnicard(name);
        }

        [Fact]
        public void ACloneCopiesEveryPropertyOfTheSourceIncludingPrivatelySetOnes()
        {
            var source = new Settings { Cutoff = 2.5 };
            source.SetName("7200");

            var clone = new Settings(source);

            Assert.Equal(2.5, clone.Cutoff);
            Assert.Equal("7200", clone.Name);
        }

        [Fact]
        public void AUnicardCalibrationFileIsInstalledOnceAndThenKept()
        {
            var paths = new TestPaths(_Root);
            var files = new TestFiles(paths);
            string file = Path.Combine(paths.Calibration, "Unicard4.cal");

            files.Install("Unicard4");
            Assert.Equal("calibration of Unicard4", File.ReadAllText(file));

            // The file is overwritten with other contents, and a second install must not replace
            // it.
            File.WriteAllText(file, "calibrated");
            files.Install("Unicard4");
            Assert.Equal("calibrated", File.ReadAllText(file));
        }
    }
}
