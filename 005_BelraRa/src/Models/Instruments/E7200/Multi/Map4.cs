/*
 * Names the channels of unicard 4 for the E7200. Each property calls SetMapItemKey on the base map
 * to pair a generic channel key with the name the rest of the instrument uses. The keys cover
 * solenoids, a pressure sensor, temperature zones, GC inputs and outputs, LEDs and analog outputs.
 * Calibration and settings locations come from the current application paths.
 */
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Interfaces;
using System;

namespace BelraRa.Models.Instruments.E7200.Multi
{
	/// <summary>
	/// Implements one interface per component group, so the same map object answers for fans,
	/// valves, analog outputs, pressure sensors, temperature zones, GC start, GC ready and LEDs.
	/// </summary>
	internal class Map4 : MapBase,
		 IFans4, IValves4, IAnalogOuts4, IPressureSensors4, ITemperatureZones4, IGCStart, IIsGCReady, ILEDs
	{
		public Map4()
		{
		}

		#region Properties

		public override String CalibrationPath => Paths.Current.Calibration;

		#endregion Properties

		#region Map

		#region IFans

		/// <summary>
		/// Solenoids 1 and 2 carry fan names here and solenoids 3 and 4 carry valve names below, so
		/// the four solenoid channels are split across two interfaces.
		/// </summary>
		public Boolean Fan1 => SetMapItemKey<Boolean>("Solenoid1", "Fan1");
		public Boolean Fan2 => SetMapItemKey<Boolean>("Solenoid2", "Fan2");

		#endregion IFans

		#region IValves

		public Boolean C2ResEvac => SetMapItemKey<Boolean>("Solenoid3", "C2ResEvac");
		public Boolean Unused4v4 => SetMapItemKey<Boolean>("Solenoid4", "Unused4v4");

		#endregion IValves

		#region IPressureSensors

		public ICalibration<Double> System => SetMapItemKey<ICalibration<Double>>("PressureSensors1", "System");

		#endregion IPressureSensors

		#region ITemperatureZones

		public ITemperatureZone<Double> Trap1 => SetMapItemKey<ITemperatureZone<Double>>("TemperatureZone1", "Trap1");
		public ITemperatureZone<Double> M1BulkHead => SetMapItemKey<ITemperatureZone<Double>>("TemperatureZone2", "M1BulkHead");
		public ITemperatureZone<Double> BackRotary => SetMapItemKey<ITemperatureZone<Double>>("TemperatureZone3", "BackRotary");
		public ITemperatureZone<Double> GCTransferLine => SetMapItemKey<ITemperatureZone<Double>>("TemperatureZone4", "GCTransferLine");

		#endregion ITemperatureZones

		#region GCStart

		/// <summary>
		/// GCOut1 and GCOut2 carry the A and B start names, and GCIn1 and GCIn2 below carry the A
		/// and B ready names.
		/// </summary>
		public Boolean GCStartA => SetMapItemKey<Boolean>("GCOut1", "GCStartA");
		public Boolean GCStartB => SetMapItemKey<Boolean>("GCOut2", "GCStartB");

		#endregion GCStart

		#region IsGCReady

		public Boolean IsGCReadyA => SetMapItemKey<Boolean>("GCIn1", "IsGCReadyA");
		public Boolean IsGCReadyB => SetMapItemKey<Boolean>("GCIn2", "IsGCReadyB");

		#endregion IsGCReady

		#region LEDs

		public Boolean Preconcentrating => SetMapItemKey<Boolean>("LED1", "Preconcentrating");
		public Boolean Pressurizing => SetMapItemKey<Boolean>("LED2", "Pressurizing");

		#endregion LEDs

		#region AnalogOuts

		public Boolean CtsEvacControlValve => SetMapItemKey<Boolean>("AnalogOut1", "CtsEvacControlValve");
		public Boolean CtsPressureFillGasValve => SetMapItemKey<Boolean>("AnalogOut2", "CtsPressureFillGasValve");
		public Boolean CtsPumpIsoValve => SetMapItemKey<Boolean>("AnalogOut3", "CtsPumpIsoValve");
		public Boolean CtsResIsoValve => SetMapItemKey<Boolean>("AnalogOut4", "CtsResIsoValve");
		public Boolean CtsEvacReservoir => SetMapItemKey<Boolean>("AnalogOut5", "CtsEvacReservoir");

		#endregion AnalogOuts

		#endregion Map

		public override String SettingsPath => Paths.Current.Configuration;
	}
}
