using System;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// The safety band of a zone: a zone whose temperature stays outside Minimum to Maximum for
	/// longer than TimeOutsideBand trips, and its heater is shut down until the safety is reset.
	/// </summary>
	public sealed class SafetyConfig
	{
		/// <param name="isEnabled">False leaves the zone without a safety.</param>
		/// <param name="minimum">The bottom of the band.</param>
		/// <param name="maximum">The top of the band.</param>
		/// <param name="timeOutsideBand">How long the temperature may stay outside the band.</param>
		/// <param name="hysteresis">How far back inside the band the temperature must be before a zone that has to cool can be reset.</param>
		/// <param name="heaterCheckMinutes">Kept with the configuration for the board.</param>
		/// <param name="heaterCheckRise">Kept with the configuration for the board.</param>
		/// <param name="hasToCoolToStop">True when a tripped zone can only be reset once it has cooled back into the band.</param>
		/// <param name="isLogEnabled">True to write each trip to the safety log.</param>
		/// <param name="logPath">The folder of the safety log.</param>
		/// <param name="logDays">Kept with the configuration for the board.</param>
		public SafetyConfig(Boolean isEnabled, Double minimum, Double maximum, TimeSpan timeOutsideBand, Double hysteresis,
			Double heaterCheckMinutes, Double heaterCheckRise, Boolean hasToCoolToStop, Boolean isLogEnabled, String logPath, Int32 logDays)
		{
			IsEnabled = isEnabled;
			Minimum = minimum;
			Maximum = maximum;
			TimeOutsideBand = timeOutsideBand;
			Hysteresis = hysteresis;
			HeaterCheckMinutes = heaterCheckMinutes;
			HeaterCheckRise = heaterCheckRise;
			HasToCoolToStop = hasToCoolToStop;
			IsLogEnabled = isLogEnabled;
			LogPath = logPath;
			LogDays = logDays;
		}

		public Boolean IsEnabled { get; }
		public Double Minimum { get; }
		public Double Maximum { get; }
		public TimeSpan TimeOutsideBand { get; }
		public Double Hysteresis { get; }
		public Double HeaterCheckMinutes { get; }
		public Double HeaterCheckRise { get; }
		public Boolean HasToCoolToStop { get; }
		public Boolean IsLogEnabled { get; }
		public String LogPath { get; }
		public Int32 LogDays { get; }
	}
}
