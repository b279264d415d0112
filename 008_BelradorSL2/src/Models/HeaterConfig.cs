using System;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// How a zone's heater is driven toward its setpoint.
	/// </summary>
	public sealed class HeaterConfig
	{
		/// <summary>The configuration of a zone none is set for.</summary>
		public static readonly HeaterConfig Default = new HeaterConfig(false, Double.MinValue, 2, 10);

		/// <param name="isCooling">True when the zone's output cools, so it acts above the setpoint.</param>
		/// <param name="minimumSetpoint">The lowest setpoint the zone is driven to; lower setpoints are raised to it.</param>
		/// <param name="deadBand">How far the temperature may be from the setpoint for the zone to count as there.</param>
		/// <param name="proportionalBand">The distance from the setpoint over which the output falls from the heater max to 0.</param>
		public HeaterConfig(Boolean isCooling, Double minimumSetpoint, Double deadBand, Double proportionalBand)
		{
			IsCooling = isCooling;
			MinimumSetpoint = minimumSetpoint;
			DeadBand = deadBand;
			ProportionalBand = proportionalBand;
		}

		public Boolean IsCooling { get; }
		public Double MinimumSetpoint { get; }
		public Double DeadBand { get; }
		public Double ProportionalBand { get; }
	}
}
