/*
 * Exposes twelve temperature zones by name, each a lookup into the components kept by
 * TemperatureZoneViewModelBase, which is given typeof(ITemperatureZones). GetTemperatureZones
 * returns the base's full component set rather than the twelve properties, and
 * ApplyAllZeroGainSetpoints walks that set.
 */
using System.Collections.Generic;
using Belrador.SL2.Interfaces;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	public class TemperatureZonesViewModel : TemperatureZoneViewModelBase, ITemperatureZones, ITemperatureZones4, ITemperatureZones5, ITemperatureZones6
	{
		public TemperatureZonesViewModel()
		{
			if (IsDesignTime)
				return;
		}

		public TemperatureZonesViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(ITemperatureZones), false)
		{
			if (IsDesignTime)
				return;
		}

		/// <summary>
		/// Each string must equal the component name held by the base; a mismatch is not caught at
		/// compile time.
		/// </summary>
		public ITemperatureZone<double> Trap1
		{
			get { return GetComponent("Trap1"); }
		}

		public ITemperatureZone<double> M1BulkHead
		{
			get { return GetComponent("M1BulkHead"); }
		}

		public ITemperatureZone<double> BackRotary
		{
			get { return GetComponent("BackRotary"); }
		}

		public ITemperatureZone<double> GCTransferLine
		{
			get { return GetComponent("GCTransferLine"); }
		}

		public ITemperatureZone<double> Trap2
		{
			get { return GetComponent("Trap2"); }
		}

		public ITemperatureZone<double> M2BulkHead
		{
			get { return GetComponent("M2BulkHead"); }
		}

		public ITemperatureZone<double> FrontRotary
		{
			get { return GetComponent("FrontRotary"); }
		}

		public ITemperatureZone<double> SampleTransferLine
		{
			get { return GetComponent("SampleTransferLine"); }
		}

		public ITemperatureZone<double> WaterTrap
		{
			get { return GetComponent("WaterTrap"); }
		}

		public ITemperatureZone<double> C2FBlock
		{
			get { return GetComponent("C2FBlock"); }
		}

		public ITemperatureZone<double> C2F
		{
			get { return GetComponent("C2F"); }
		}

		public ITemperatureZone<double> C2Trap
		{
			get { return GetComponent("C2Trap"); }
		}


		/// <summary>
		/// For each zone the gain setpoint is applied before its zero setpoint; zones are visited
		/// in whatever order GetComponents yields them.
		/// </summary>
		internal void ApplyAllZeroGainSetpoints()
		{
			foreach (var sensor in GetTemperatureZones())
			{
				sensor.Gain.ApplySetpoint();
				sensor.Zero.ApplySetpoint();
			}
		}

		/// <summary>
		/// Any component the base holds is included, not only the twelve named above.
		/// </summary>
		internal IEnumerable<ITemperatureZone<double>> GetTemperatureZones()
		{
			return GetComponents();
		}
	}
}
