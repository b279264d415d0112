/*
 * Checks that taught positions of the fixed-position view model survive a save and load through a
 * file in a temporary directory. xUnit builds a new instance per test, so each test gets its own
 * directory, and Dispose deletes it recursively. Changing a taught coordinate must raise
 * RequireSave, and saving must clear it. A fresh model loaded from the file must hold the same
 * coordinates and item count, and must not ask to be saved.
 */
using System;
using System.IO;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.Instruments.AutoSamplers.E7650.ViewModels;
using Xunit;

namespace BelraRa.Tests.AutoSamplers
{
    public class FixedPositionsTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-positions-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        [Fact]
        public void TaughtPositionsAreSavedAndLoadedBack()
        {
            var path = Path.Combine(_Directory, "Default.7650.Positions");
            var taught = new FixedPositionsViewModel(null, new ConfigurationBase());
            taught.TaughtPositions.GetItem("F1").X = 1200;
            taught.TaughtPositions.GetItem("O2").Y = -350;
            Assert.True(taught.RequireSave);

            Assert.True(taught.SaveToPath(path));
            Assert.False(taught.RequireSave);

            var loaded = new FixedPositionsViewModel(null, new ConfigurationBase());
            Assert.True(loaded.LoadFromPath(path));
            Assert.Equal(1200, loaded.TaughtPositions.GetItem("F1").X);
            Assert.Equal(-350, loaded.TaughtPositions.GetItem("O2").Y);
            Assert.Equal(taught.Items.Count, loaded.Items.Count);
            Assert.False(loaded.RequireSave);
        }
    }
}
