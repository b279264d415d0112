/*
 * Checks that each board's installed calibration file survives a read and a save unchanged. The
 * constructor clears the calibration folder so that InstallUnicards writes every file fresh. Each
 * board then saves its calibration over its own file, and the saved lines are compared with those
 * installed. The class shares the "Program folders" collection, so xUnit does not run it alongside
 * the other tests that use the program's folders.
 */
using System.IO;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Directories;
using BelraRa.Models.Instruments.E7200.Multi;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The board calibration files the program installs (Files.InstallUnicards, from its
    /// resources) are in the form the boards read and write: a board reading its file and saving
    /// its calibration again writes the same lines.
    /// </summary>
    [Collection("Program folders")]
    public sealed class BoardFilesTests : System.IDisposable
    {
        /// <summary>
        /// Concrete board whose constructor passes a fresh event aggregator, the map, the board
        /// number and 0 to UnicardController.
        /// </summary>
        private sealed class Board<TMap> : UnicardController<TMap> where TMap : Belrador.SL2.Models.Base.MapBase
        {
            internal Board(TMap map, byte boardNumber) : base(new EventAggregator(), map, boardNumber, 0)
            {
            }
        }

        public BoardFilesTests()
        {
            if (Directory.Exists(Paths.Current.Calibration))
                Directory.Delete(Paths.Current.Calibration, true);
        }

        /// <summary>
        /// Removes the files the test installed so later tests in the collection start without
        /// them.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(Paths.Current.Calibration, true);
        }

        [Fact]
        public void EachBoardReadsTheCalibrationFileInstalledForItAndSavesItBackUnchanged()
        {
            Files.Current.InstallUnicards();

            AssertRoundTrip(new Board<Map4>(new Map4(), 4));
            AssertRoundTrip(new Board<Map5>(new Map5(), 5));
            AssertRoundTrip(new Board<Map6>(new Map6(), 6));
            AssertRoundTrip(new Board<Map16>(new Map16(), 16));
            AssertRoundTrip(new Board<Map17>(new Map17(), 17));
            // Boards 7 to 9 get no round trip here, only a check that their files were installed.
            foreach (string board in new[] { "Unicard7", "Unicard8", "Unicard9" })
                Assert.True(File.Exists(Path.Combine(Paths.Current.Calibration, board + ".cal")));
        }

        private static void AssertRoundTrip(UnicardController board)
        {
            // The file is read before saving because the save overwrites it; NotEmpty makes an
            // empty install fail instead of comparing two empty files.
            string[] installed = File.ReadAllLines(board.CalibrationFile);

            board.SaveCalibrationData();

            Assert.NotEmpty(installed);
            Assert.Equal(installed, File.ReadAllLines(board.CalibrationFile));
        }
    }
}
