/*
 * Builds rotary autosamplers from an inlet configuration and checks how inlets map to sampler
 * types, boards and ports. Each test gets its own instance, temporary directory and sampler set
 * from the constructor, and Dispose removes the directory. TestPaths sends every folder the
 * samplers ask for into that directory, so no test touches real configuration or calibration
 * folders. Position strings from a sequence go through E7016PositionsConverter before a sampler
 * moves. A 7032D's ports above 16 map back onto its second tower's ports.
 */
using System;
using System.IO;
using Belrador.Common.Directories;
using Belrador.Instruments.AutoSamplers.Rotary;
using Belrador.Instruments.AutoSamplers.Rotary.Configuration;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Xunit;

namespace BelraRa.Tests.AutoSamplers
{
    /// <summary>
    /// A 7032D on inlet one and 7016D towers on inlets two and three, all on port 0: the board and
    /// drive stand-ins, which take every move as done.
    /// </summary>
    public class RotaryPositionsTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-rotary-").FullName;
        private readonly RotaryAutoSamplers _AutoSamplers;

        public RotaryPositionsTests()
        {
            // These samplers are never started. Only the communication test calls Start, and it
            // does so on a set of its own.
            _AutoSamplers = new RotaryAutoSamplers(null, new InletConfiguration
            {
                InletOne = new ConfigurationItem(RotaryInletTypes.E7032D, false, 0, 0, 0),
                InletTwo = new ConfigurationItem(RotaryInletTypes.E7016D, false, 0, 0, 0),
                InletThree = new ConfigurationItem(RotaryInletTypes.E7016D, false, 0, 0, 0)
            }, new TestPaths(_Directory), false);
        }

        public void Dispose() => Directory.Delete(_Directory, true);

        [Fact]
        public void EachInletHasItsSamplerOnItsBoard()
        {
            Assert.IsType<Instrument7032D>(_AutoSamplers[TowerSelect.One]);
            Assert.IsType<Instrument7016D>(_AutoSamplers[TowerSelect.Two]);
            // The indexer takes either a TowerSelect or an inlet number, and 3 gives the same
            // object as Inlet3.
            Assert.Same(_AutoSamplers.Inlet3, _AutoSamplers[3]);
            // Boards follow inlet order: inlets one, two and three sit on boards 7, 8 and 9.
            Assert.Equal(new byte[] { 7, 8, 9 }, new[] { _AutoSamplers.Inlet1.BoardNumber, _AutoSamplers.Inlet2.BoardNumber, _AutoSamplers.Inlet3.BoardNumber });
            Assert.True(_AutoSamplers.Has7032D);
            // TowerSelect.Error selects no inlet, so the indexer returns null instead of throwing.
            Assert.Null(_AutoSamplers[TowerSelect.Error]);
        }

        [Fact]
        public void OnlyInletsWithASamplerAreCommunicatedWith()
        {
            // Inlet three is left unset and inlet two is NotAssigned, so only inlet one holds a
            // sampler. The indexer still returns objects for the empty inlets, which must not
            // report communicating.
            var autoSamplers = new RotaryAutoSamplers(null, new InletConfiguration
            {
                InletOne = new ConfigurationItem(RotaryInletTypes.E7016D, false, 0, 0, 0),
                InletTwo = new ConfigurationItem(RotaryInletTypes.NotAssigned, false, 0, 0, 0)
            }, new TestPaths(_Directory), false);

            autoSamplers.Start();
            try
            {
                var started = DateTime.Now;
                // Communication starts in the background, so the test polls every 50 ms for up to
                // five seconds. A sampler that never connects falls through to the assertions and
                // fails there instead of hanging.
                while (!autoSamplers.Inlet1.IsCommunicating && DateTime.Now - started < TimeSpan.FromSeconds(5))
                    System.Threading.Thread.Sleep(50);

                Assert.True(autoSamplers[TowerSelect.One].IsCommunicating);
                Assert.False(autoSamplers[TowerSelect.Two].IsCommunicating);
                Assert.False(autoSamplers[TowerSelect.Three].IsCommunicating);
            }
            finally
            {
                // ShutDown runs even when an assertion fails, so the sampler started here does not
                // keep running after the test.
                autoSamplers.ShutDown();
            }
        }

        [Theory]
        [InlineData(TowerSelect.Two, "1", 1)]
        [InlineData(TowerSelect.Three, "16", 16)]
        [InlineData(TowerSelect.One, "12", 12)]
        public void AnInletGoesToThePortTheSequenceNames(TowerSelect inlet, string sequencePosition, int port)
        {
            var sampler = _AutoSamplers[inlet];

            // Each case expects the sampler's Position to equal the number in the string; "12" on
            // inlet one drives the 7032D to port 12.
            Assert.True(sampler.GotoPosition(E7016PositionsConverter.GetE7016PositionFromString(sequencePosition)));
            Assert.Equal(port, sampler.Position);
        }

        [Fact]
        public void A7032DReachesItsSecondTowersPorts()
        {
            Assert.True(_AutoSamplers.Instrument7032D.SetStreamPositionAndGetSuccess(E7032Positions.Position21, true));
            Assert.Equal(21, _AutoSamplers.Instrument7032D.Position);
            // Port 21 of the 7032D is port 5 of its second tower: 21 minus the first tower's 16
            // ports.
            Assert.Equal(E7016Positions.Position5, E7032PositionsConverter.GetE7016PositionFromE7032Position(E7032Positions.Position21));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("17")]
        [InlineData("A5")]
        public void APositionOutsideTheTowersRangeIsRefused(string position)
        {
            // ThrowsAny accepts ArgumentException or any subclass of it, so the test does not fix
            // which one the converter throws. "0" and "17" fall outside ports 1 to 16, and "A5" is
            // not a bare number.
            Assert.ThrowsAny<ArgumentException>(() => E7016PositionsConverter.GetE7016PositionFromString(position));
        }

        private sealed class TestPaths : IPaths
        {
            /// <summary>
            /// Only Calibration and Configuration store the directory, and every other folder
            /// returns Calibration, so all paths resolve to the same temporary directory.
            /// </summary>
            public TestPaths(string directory) => Calibration = Configuration = directory;

            public string ApplicationData => Calibration;
            public string Applications => Calibration;
            public string Calibration { get; }
            public string Configuration { get; }
            public string Data => Calibration;
            public string Database => Calibration;
            public string Logs => Calibration;
            public string Methods => Calibration;
            public string Sequences => Calibration;
            public string SmartLabs => Calibration;
        }
    }
}
