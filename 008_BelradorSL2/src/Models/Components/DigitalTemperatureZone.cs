using System;
using System.ComponentModel;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A temperature zone used as an on/off output (as a fan is on older hardware): its value is
	/// whether the zone's output is on.
	/// </summary>
	public sealed class DigitalTemperatureZone : ITemperatureZone<Boolean>
	{
		private readonly TemperatureZone _Zone;

		internal DigitalTemperatureZone(TemperatureZone zone)
		{
			_Zone = zone;
		}

		/// <summary>The zone's own changes, with the zone as sender.</summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _Zone.PropertyChanged += value; }
			remove { _Zone.PropertyChanged -= value; }
		}

		public String Name => _Zone.Name;
		public DisplayName DisplayName => _Zone.DisplayName;
		public Boolean Value => _Zone.IsOutputOn;
		public ITemperatureZoneController Controller => _Zone;
		public Double Setpoint => _Zone.Setpoint;
		public Byte HeaterMax => _Zone.HeaterMax;
		public Double HeaterPower => _Zone.HeaterPower;
		public Boolean IsSafetyTripped => _Zone.IsSafetyTripped;
		public String Status => _Zone.Status;
		public ICalibrationValue Gain => _Zone.Gain;
		public ICalibrationValue Zero => _Zone.Zero;

		public void Refresh()
		{
			_Zone.Refresh();
		}
	}
}
