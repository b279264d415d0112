using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Temperatures;
using Xunit;
using Zones = BelraRa.Modules.Temperatures.TemperatureValidationHelper.TempZones;

namespace BelraRa.Tests.Modules
{
    /// <summary>
    /// The limits the temperature screen checks a setpoint against: inside its zone's range for
    /// the instrument type, ends included.
    /// </summary>
    public class TemperatureLimitTests
    {
        private static bool IsWithinLimits(E7200Types type, Zones zone, double setpoint) =>
            TemperatureValidationHelper.GetRange(type, zone).ContainsValue(setpoint, true);

        [Fact]
        public void Setpoints_outside_their_zones_limits_are_refused()
        {
            Assert.True(IsWithinLimits(E7200Types.Is7200Cts, Zones.M1, 210));
            Assert.False(IsWithinLimits(E7200Types.Is7200Cts, Zones.M1, 211));
            Assert.False(IsWithinLimits(E7200Types.Is7200Cts, Zones.M1, 29));
            // The C2 and C117 traps stop lower than the CTS trap.
            Assert.False(IsWithinLimits(E7200Types.Is7200CtsC2, Zones.M1, 205));
            Assert.False(IsWithinLimits(E7200Types.Is7200CtsC117, Zones.M1, 205));
            Assert.True(IsWithinLimits(E7200Types.Is7200CtsC117, Zones.Gripper, 165));
            Assert.False(IsWithinLimits(E7200Types.Is7200CtsC117, Zones.Gripper, 166));
            // Zones that take the same limits on every instrument.
            Assert.False(IsWithinLimits(E7200Types.IsNot7200, Zones.MixingOven, 76));
            Assert.True(IsWithinLimits(E7200Types.IsNot7200, Zones.Oven, 190));
        }

        [Fact]
        public void A_zone_with_no_limits_for_the_instrument_is_not_checked()
        {
            Assert.False(TemperatureValidationHelper.ContainsKeys(E7200Types.Is7200Cts, Zones.M3));
            Assert.False(TemperatureValidationHelper.ContainsKeys(E7200Types.IsNot7200, Zones.M1));
            Assert.True(TemperatureValidationHelper.ContainsKeys(E7200Types.IsNot7200, Zones.TransferLine));
        }
    }
}
