using System;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Xunit;

namespace BelraRa.Tests.AutoSamplers
{
    public class RotaryPositionsTests
    {
        [Theory]
        [InlineData("1", E7016Positions.Position1)]
        [InlineData("16", E7016Positions.Position16)]
        public void ASequencePositionNamesTheTowerPortOfThatNumber(string position, E7016Positions expected)
        {
            Assert.Equal(expected, E7016PositionsConverter.GetE7016PositionFromString(position));
        }

        [Theory]
        [InlineData("0")]
        [InlineData("17")]
        [InlineData("A5")]
        public void APositionOutsideTheTowersRangeIsRefused(string position)
        {
            Assert.ThrowsAny<ArgumentException>(() => E7016PositionsConverter.GetE7016PositionFromString(position));
        }

        [Theory]
        [InlineData(E7032Positions.Position5, E7016Positions.Position5, TowerSelect.One)]
        [InlineData(E7032Positions.Position21, E7016Positions.Position5, TowerSelect.Two)]
        [InlineData(E7032Positions.Position32, E7016Positions.Position16, TowerSelect.Two)]
        public void A7032PortIsThePortOfTheSameNumberOnItsTower(E7032Positions position, E7016Positions port, TowerSelect tower)
        {
            Assert.Equal(port, E7032PositionsConverter.GetE7016PositionFromE7032Position(position));
            Assert.Equal(tower, E7032PositionsConverter.GetTower(position));
            Assert.Equal(position, E7032PositionsConverter.GetE7032Position(port, tower));
        }
    }
}
