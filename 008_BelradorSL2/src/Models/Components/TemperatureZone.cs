using System;
using Belrador.SL2.Enums;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A heated zone of a board, and its own heater controller. Each communication cycle the
	/// setpoint is written to the zone's channel, the temperature is read back and calibrated, the
	/// safety is checked, and the heater output is worked out and written to the zone's heater
	/// channel: full heater max from ProportionalBand away from the setpoint, falling to 0 at the
	/// setpoint.
	/// </summary>
	public sealed class TemperatureZone : CalibratedComponent, ITemperatureZone<Double>, ITemperatureZoneController
	{
		#region Fields

		private Double _Setpoint;
		private Double _SetpointAlias;
		private Boolean _IsSetpointAliasEnabled;
		private Byte _HeaterMax;
		private Boolean _IsOutputOn;
		private Double _HeaterPower;

		#endregion Fields

		public TemperatureZone(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
			HeaterConfig = HeaterConfig.Default;
			Safety = new TemperatureSafety(Name);
			Digital = new DigitalTemperatureZone(this);
		}

		#region Properties

		public ITemperatureZoneController Controller => this;

		public HeaterConfig HeaterConfig { get; private set; }

		public TemperatureSafety Safety { get; }

		public TemperatureZoneTypes TemperatureZoneType { get; private set; }

		/// <summary>The zone as an on/off output; once used, its changes are also published as solenoid events.</summary>
		public DigitalTemperatureZone Digital { get; }

		internal Boolean IsUsedAsDigital { get; set; }

		public Double Setpoint => Math.Max(_IsSetpointAliasEnabled ? _SetpointAlias : _Setpoint, HeaterConfig.MinimumSetpoint);

		public Byte HeaterMax => _HeaterMax;

		/// <summary>The heater output last worked out, from 0 to the heater max.</summary>
		public Double HeaterPower
		{
			get { return _HeaterPower; }
			private set
			{
				if (_HeaterPower == value)
					return;
				_HeaterPower = value;
				RaisePropertyChanged(nameof(HeaterPower));
			}
		}

		public Boolean IsOutputOn => _IsOutputOn;

		public Boolean IsSafetyTripped => Safety.IsSafetyTripped;

		public String Status => String.Format("{0:F1} (setpoint {1:F1})", Value, Setpoint);

		#endregion Properties

		#region Configuration

		public TemperatureZone SetHeaterConfig(HeaterConfig config)
		{
			HeaterConfig = config;
			return this;
		}

		public TemperatureZone SetSafetyConfig(SafetyConfig config)
		{
			Safety.SetConfig(config);
			return this;
		}

		public TemperatureZone SetTemperatureZoneType(TemperatureZoneTypes type)
		{
			TemperatureZoneType = type;
			return this;
		}

		#endregion Configuration

		#region ITemperatureZoneController

		public void SetSetpoint(Double setpoint)
		{
			_Setpoint = setpoint;
		}

		public void SetSetpoint(Double setpoint, Byte heaterMax)
		{
			_Setpoint = setpoint;
			_HeaterMax = heaterMax;
		}

		public void SetHeaterMax(Byte heaterMax)
		{
			_HeaterMax = heaterMax;
		}

		public Boolean IsHeating()
		{
			return Math.Abs(Value - Setpoint) > HeaterConfig.DeadBand;
		}

		public Boolean IsHeating(Double offset)
		{
			return Value < Setpoint + offset;
		}

		public String GetStatus(String name)
		{
			return name + ": " + Status;
		}

		public void TurnOffHeater(Double setpoint = 0)
		{
			SetSetpoint(setpoint, 0);
		}

		public void ShutDownHeater()
		{
			_HeaterMax = 0;
		}

		public void ResetSafety()
		{
			Safety.Reset(Value);
		}

		public void EnableSetpointAlias()
		{
			_IsSetpointAliasEnabled = true;
		}

		public void DisableSetpointAlias()
		{
			_IsSetpointAliasEnabled = false;
		}

		public void SetSetpointAlias(Double setpoint)
		{
			_SetpointAlias = setpoint;
		}

		public void SetValue(Boolean value)
		{
			if (_IsOutputOn == value)
				return;
			_IsOutputOn = value;
			if (IsUsedAsDigital && Publisher.IsBroadcasting)
				PublishDigital();
		}

		#endregion ITemperatureZoneController

		#region Methods

		/// <summary>
		/// Works out the heater output for the temperature last read: the plain on/off output for a
		/// zone that only reads its temperature, otherwise proportional to the distance from the
		/// setpoint (above it for a cooling zone), capped at the heater max.
		/// </summary>
		internal Double Control(DateTime time)
		{
			Safety.Check(Value, time);

			if (TemperatureZoneType == TemperatureZoneTypes.TempZoneOnly)
				HeaterPower = _IsOutputOn ? Byte.MaxValue : 0;
			else
			{
				Double error = HeaterConfig.IsCooling ? Value - Setpoint : Setpoint - Value;
				HeaterPower = error <= 0 ? 0 : Math.Min(1, error / HeaterConfig.ProportionalBand) * _HeaterMax;
			}
			return HeaterPower;
		}

		protected override void Publish()
		{
			Publisher.EventAggregator?.GetEvent<TemperatureZoneEvent>().Publish(new TemperatureZoneEventArgs(Value, Name, this));
			if (IsUsedAsDigital)
				PublishDigital();
		}

		private void PublishDigital()
		{
			Publisher.EventAggregator?.GetEvent<SolenoidEvent>().Publish(new SolenoidEventArgs(_IsOutputOn, Name, Digital));
		}

		#endregion Methods
	}
}
