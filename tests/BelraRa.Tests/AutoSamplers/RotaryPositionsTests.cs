using System;
using System.IO;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Maps;
using Xunit;

namespace BelraRa.Tests.AutoSamplers
{
    /// <summary>
    /// Inlets on port 0: the board and drive stand-ins, which take every move as done.
    /// </summary>
    public class RotaryPositionsTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-rotary-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        [Theory]
        [InlineData("1", 1)]
        [InlineData("5", 5)]
        [InlineData("16", 16)]
        public void A7016DGoesToTheSequencesPosition(string sequencePosition, int port)
        {
            var tower = new Instrument7016D(null, new TowerMap(_Directory, _Directory), 7, 0, 0);

            Assert.True(tower.GotoPosition(E7016PositionsConverter.GetE7016PositionFromString(sequencePosition)));
            Assert.Equal(port, tower.Position);
        }

        [Theory]
        [InlineData("1", 1)]
        [InlineData("12", 12)]
        public void A7032DOnInletOneTakesTheSequencesPositionAsItsStreamPort(string sequencePosition, int port)
        {
            var sampler = new Instrument7032D(null, new E7032DMap(_Directory, _Directory), 7, 0, 0);

            Assert.True(sampler.GotoPosition(E7016PositionsConverter.GetE7016PositionFromString(sequencePosition)));
            Assert.Equal(port, sampler.Position);
        }

        [Fact]
        public void A7032DReachesItsSecondTowersPorts()
        {
            var sampler = new Instrument7032D(null, new E7032DMap(_Directory, _Directory), 7, 0, 0);

            Assert.True(sampler.SetStreamPositionAndGetSuccess(E7032Positions.Position21, true));
            Assert.Equal(21, sampler.Position);
            Assert.Equal(E7016Positions.Position5, E7032PositionsConverter.GetE7016PositionFromE7032Position(E7032Positions.Position21));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("17")]
        [InlineData("A5")]
        public void APositionOutsideTheTowersRangeIsRefused(string position)
        {
            Assert.ThrowsAny<ArgumentException>(() => E7016PositionsConverter.GetE7016PositionFromString(position));
        }
    }
}
