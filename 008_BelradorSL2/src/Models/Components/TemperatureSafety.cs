using System;
using System.Globalization;
using System.IO;
using Belrador.SL2.Interfaces;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// The safety of one temperature zone: it trips when the zone's temperature stays outside the
	/// band of its SafetyConfig for longer than the band's time, and stays tripped until reset.
	/// </summary>
	public sealed class TemperatureSafety : ISafetyTripInfo
	{
		/// <summary>The file in the configuration's log folder that trips are written to.</summary>
		public const String LogFileName = "SafetyTrips.log";

		private DateTime? _OutsideBandSince;

		internal TemperatureSafety(String name)
		{
			Name = name;
			Config = new SafetyConfig(false, Double.MinValue, Double.MaxValue, TimeSpan.MaxValue, 0, 0, 0, false, false, null, 0);
		}

		public String Name { get; }

		public SafetyConfig Config { get; private set; }

		public Boolean IsSafetyTripped { get; private set; }

		internal void SetConfig(SafetyConfig config)
		{
			Config = config;
			_OutsideBandSince = null;
		}

		/// <summary>
		/// Checks a temperature read at the given time. The time outside the band starts with the
		/// first reading outside it and is cleared by any reading inside it.
		/// </summary>
		internal void Check(Double temperature, DateTime time)
		{
			if (!Config.IsEnabled || IsSafetyTripped)
				return;

			if (temperature >= Config.Minimum && temperature <= Config.Maximum)
			{
				_OutsideBandSince = null;
				return;
			}

			if (!_OutsideBandSince.HasValue)
				_OutsideBandSince = time;

			if (time - _OutsideBandSince.Value > Config.TimeOutsideBand)
				Trip(temperature, time);
		}

		/// <summary>
		/// Clears the trip. A zone that has to cool to stop stays tripped until its temperature is
		/// at least the hysteresis below the top of the band.
		/// </summary>
		internal void Reset(Double temperature)
		{
			if (Config.HasToCoolToStop && temperature > Config.Maximum - Config.Hysteresis)
				return;
			IsSafetyTripped = false;
			_OutsideBandSince = null;
		}

		private void Trip(Double temperature, DateTime time)
		{
			IsSafetyTripped = true;
			if (Config.IsLogEnabled)
			{
				Directory.CreateDirectory(Config.LogPath);
				File.AppendAllText(Path.Combine(Config.LogPath, LogFileName),
					String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} {1} tripped at {2:F1}, outside {3} to {4} for more than {5}{6}",
						time, Name, temperature, Config.Minimum, Config.Maximum, Config.TimeOutsideBand, Environment.NewLine));
			}
		}

		public override String ToString()
		{
			return Name;
		}
	}
}
