/*
 * Groups the pressure sensors behind one object: PressureSensorsViewModel owns three child view
 * models and forwards System, Reservoir, Res1 and Res2 to them. Each child looks up calibration
 * components by name through a base typed on its own event. The parent builds the children with
 * the event aggregator, or without it from the parameterless constructor, and disposes all three.
 * GetPressureSensors and ApplyAllZeroGainSetpoints treat the four sensors as one list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Models.Base;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	public class PressureSensorsViewModel : BelradorViewModelBase, IPressureSensors, IPressureSensors4, IPressureSensors5, IResPressureSensors, IC2ResPressureSensors, IDisposable
	{
		SystemSensorViewModel _SystemSensorViewModel;
		ReservoirSensorViewModel _ReservoirSensorViewModel;
		C2ReservoirSensorViewModel _C2ReservoirSensorViewModel;

		/// <summary>
		/// InitializeForDesignTime runs before the design-time check, so the three children exist
		/// whichever way this constructor returns, and the forwarding properties have objects to
		/// read from.
		/// </summary>
		public PressureSensorsViewModel()
		{
			InitializeForDesignTime();

			if (IsDesignTime)
				return;
		}

		internal PressureSensorsViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator)
		{
			if (IsDesignTime)
				return;

			Initialize();
		}

		public ICalibration<double> System
		{
			get { return _SystemSensorViewModel.System; }
		}

		public ICalibration<double> Reservoir
		{
			get { return _ReservoirSensorViewModel.Reservoir; }
		}

		public ICalibration<double> Res1
		{
			get { return _C2ReservoirSensorViewModel.Res1; }
		}

		public ICalibration<double> Res2
		{
			get { return _C2ReservoirSensorViewModel.Res2; }
		}

		void Initialize()
		{
			// The three children share the parent's event aggregator.
			_SystemSensorViewModel = new SystemSensorViewModel(EventAggregator);
			_ReservoirSensorViewModel = new ReservoirSensorViewModel(EventAggregator);
			_C2ReservoirSensorViewModel = new C2ReservoirSensorViewModel(EventAggregator);
		}

		void InitializeForDesignTime()
		{
			_SystemSensorViewModel = new SystemSensorViewModel();
			_ReservoirSensorViewModel = new ReservoirSensorViewModel();
			_C2ReservoirSensorViewModel = new C2ReservoirSensorViewModel();
		}

		/// <summary>
		/// Builds a new four-item collection on each call, in the order System, Reservoir, Res1,
		/// Res2; that order is the order in which setpoints are applied.
		/// </summary>
		internal IEnumerable<ICalibration<double>> GetPressureSensors()
		{
			return new Collection<ICalibration<double>>()
			{
				System,
				Reservoir,
				Res1,
				Res2
			};
		}

		/// <summary>
		/// Works sensor by sensor: the gain setpoint of a sensor is applied before its zero
		/// setpoint, then the next sensor follows, rather than all gains first.
		/// </summary>
		internal void ApplyAllZeroGainSetpoints()
		{
			foreach (var sensor in GetPressureSensors())
			{
				sensor.Gain.ApplySetpoint();
				sensor.Zero.ApplySetpoint();
			}
		}

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		bool _Disposed;

		/// <summary>
		/// The flag makes repeated calls return at once, and the null-conditional calls skip any
		/// child that was never created.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_Disposed)
				return;

			if (disposing)
			{
				_SystemSensorViewModel?.Dispose();
				_ReservoirSensorViewModel?.Dispose();
				_C2ReservoirSensorViewModel?.Dispose();
			}

			_Disposed = true;
		}
		#endregion
	}

	/// <summary>
	/// The three child classes differ only in the event type they are typed on, the interface type
	/// passed to the base and the component names they look up.
	/// </summary>
	public class SystemSensorViewModel : CalibrationItemViewModelBase<PressureSensorEvent, PressureSensorEventArgs, double>, IPressureSensors4
	{
		public SystemSensorViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal SystemSensorViewModel(Prism.Events.IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IPressureSensors4), null, false)
		{
			if (IsDesignTime)
				return;
		}

		public ICalibration<double> System
		{
			get { return GetComponent("System"); }
		}
	}


	/// <summary>
	/// Unlike the other two children, this one is typed on AnalogInEvent rather than
	/// PressureSensorEvent.
	/// </summary>
	public class ReservoirSensorViewModel : CalibrationItemViewModelBase<AnalogInEvent, AnalogInEventArgs, double>, IResPressureSensors
	{
		public ReservoirSensorViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal ReservoirSensorViewModel(Prism.Events.IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IResPressureSensors), null, false)
		{
			if (IsDesignTime)
				return;
		}

		public ICalibration<double> Reservoir
		{
			get { return GetComponent("Reservoir"); }
		}
	}

	/// <summary>
	/// Holds two components, looked up by the names "Res1" and "Res2".
	/// </summary>
	public class C2ReservoirSensorViewModel : CalibrationItemViewModelBase<PressureSensorEvent, PressureSensorEventArgs, double>, IC2ResPressureSensors
	{
		public C2ReservoirSensorViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal C2ReservoirSensorViewModel(Prism.Events.IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IC2ResPressureSensors), null, false)
		{
			if (IsDesignTime)
				return;
		}

		public ICalibration<double> Res1
		{
			get { return GetComponent("Res1"); }
		}

		public ICalibration<double> Res2
		{
			get { return GetComponent("Res2"); }
		}
	}
}
