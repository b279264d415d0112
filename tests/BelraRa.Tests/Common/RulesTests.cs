/*
 * Checks small domain rules spread over extension methods: canister volumes, clamping to a byte,
 * range bounds, rounding of optional values, and text checks used on sequence positions and
 * parameter names.
 */
using System;
using Belrador.Common.Enums;
using Belrador.Common.Extensions;
using Belrador.Common.Extensions.Format;
using Belrador.Common.Extensions.Information;
using Belrador.Common.Extensions.Mathematics;
using Belrador.Common.Extensions.Text;
using Belrador.Common.Functions.Mathematics;
using Xunit;

namespace BelraRa.Tests.Common
{
    public class RulesTests
    {
        [Fact]
        public void TheReservoirVolumeIsTheTrueVolumeOfTheCanisterInMilliliters()
        {
            // Each canister type maps to a fixed volume in milliliters. Canister1_4L gives 1290,
            // and only the REV2 type gives 1400. Custom has no fixed volume, so it throws.
            Assert.Equal(1290, VolumeTypes.Canister1_4L.GetTrueVolumeML());
            Assert.Equal(1400, VolumeTypes.Canister1_4LREV2.GetTrueVolumeML());
            Assert.Equal(3000, VolumeTypes.Canister3_2L.GetTrueVolumeML());
            Assert.Equal(6 * 1000, VolumeTypes.Canister6L.GetTrueVolumeML());
            Assert.Throws<ArgumentOutOfRangeException>(() => VolumeTypes.Custom.GetTrueVolumeML());
        }

        [Fact]
        public void AStartingDacIsClampedToTheByteRange()
        {
            byte finalDac = 10;
            // In C#, byte minus int is computed as int, so 10 - 20 is -10 instead of wrapping, and
            // LimitToByte clamps it to 0. Likewise 265 clamps to 255, and 120 passes through.
            Assert.Equal(0, (finalDac - 20).LimitToByte());
            Assert.Equal(255, Belrador.Common.Functions.Formats.Numerics.Bytes.LimitToByte(255 + 10));
            Assert.Equal(120, (130 - 10).LimitToByte());
        }

        [Fact]
        public void ARangeLeavesOutItsEndsUnlessAskedToIncludeThem()
        {
            var range = new Range<double>(30, 210);

            Assert.True(range.ContainsValue(30, true));
            Assert.True(range.ContainsValue(210, true));
            // ContainsValue leaves out both ends by default, so 30 counts only when inclusion is
            // asked for.
            Assert.False(range.ContainsValue(30));
            Assert.False(range.ContainsValue(25, true));
            Assert.True(new Belrador.Common.Functions.Mathematics.Range(950, 1050).ContainsValue(1000));
        }

        [Fact]
        public void ReportValuesRoundOnlyWhenPresent()
        {
            double? missing = null;
            double? pressure = 14.675;

            Assert.Null(missing.RoundNullables(2));
            Assert.Equal(14.68, pressure.RoundNullables(2));
            // Without a digit count the value rounds to a whole number, so 14.675 gives 15. A null
            // input stays null.
            Assert.Equal(15, pressure.RoundNullables());
        }

        [Fact]
        public void TextChecksForSequencePositionsAndParameterNames()
        {
            Assert.True("12".IsNumeric());
            Assert.False("A12".IsNumeric());
            // A null string is reported as not numeric rather than throwing.
            Assert.False(((string)null).IsNumeric());

            Assert.Equal(50, new string('x', 60).Truncate(50).Length);
            Assert.Equal("Short", "Short".Truncate(50));
        }
    }
}
