/*
 * Groups twelve temperature safety view models, one per heated zone, under a parent that creates
 * and disposes them. TemperatureSafetyViewModel adds nothing to SafetyViewModelBase beyond passing
 * the event aggregator and a component name through. The aggregator constructor builds all twelve
 * in Initialize; the parameterless constructor builds none, so every safety property stays null
 * there.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.ViewModels.Base;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	/// <summary>
	/// The constructor is internal, so only code in this assembly creates instances.
	/// </summary>
	public class TemperatureSafetyViewModel : SafetyViewModelBase
	{
		internal TemperatureSafetyViewModel(IEventAggregator eventAggregator, string componentName)
			: base(eventAggregator, componentName)
		{
		}
	}

	public class TemperaturesSafetyViewModel : BelradorViewModelBase, IDisposable
	{
		public TemperaturesSafetyViewModel()
		{
			if (IsDesignTime)
				return;
		}

		public TemperaturesSafetyViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator)
		{
			if (IsDesignTime)
				return;

			Initialize();
		}

		/// <summary>
		/// Each safety property is assigned once in Initialize behind a private setter, so bindings
		/// see the same instance for the object's lifetime.
		/// </summary>
		public TemperatureSafetyViewModel Trap1Safety { get; private set; }

		public TemperatureSafetyViewModel M1BulkHeadSafety { get; private set; }

		public TemperatureSafetyViewModel BackRotarySafety { get; private set; }

		public TemperatureSafetyViewModel GCTransferLineSafety { get; private set; }

		public TemperatureSafetyViewModel Trap2Safety { get; private set; }

		public TemperatureSafetyViewModel M2BulkHeadSafety { get; private set; }

		public TemperatureSafetyViewModel FrontRotarySafety { get; private set; }

		public TemperatureSafetyViewModel SampleTransferLineSafety { get; private set; }

		public TemperatureSafetyViewModel WaterTrapSafety { get; private set; }

		public TemperatureSafetyViewModel C2FBlockSafety { get; private set; }

		public TemperatureSafetyViewModel C2FSafety { get; private set; }

		public TemperatureSafetyViewModel C2TrapSafety { get; private set; }


		/// <summary>
		/// The string given to each child is its component name; these match the zone names read by
		/// TemperatureZonesViewModel, such as "Trap1" and "C2Trap".
		/// </summary>
		void Initialize()
		{
			Trap1Safety = new TemperatureSafetyViewModel(EventAggregator, "Trap1");
			M1BulkHeadSafety = new TemperatureSafetyViewModel(EventAggregator, "M1BulkHead");
			BackRotarySafety = new TemperatureSafetyViewModel(EventAggregator, "BackRotary");
			GCTransferLineSafety = new TemperatureSafetyViewModel(EventAggregator, "GCTransferLine");

			Trap2Safety = new TemperatureSafetyViewModel(EventAggregator, "Trap2");
			M2BulkHeadSafety = new TemperatureSafetyViewModel(EventAggregator, "M2BulkHead");
			FrontRotarySafety = new TemperatureSafetyViewModel(EventAggregator, "FrontRotary");
			SampleTransferLineSafety = new TemperatureSafetyViewModel(EventAggregator, "SampleTransferLine");

			WaterTrapSafety = new TemperatureSafetyViewModel(EventAggregator, "WaterTrap");
			C2FBlockSafety = new TemperatureSafetyViewModel(EventAggregator, "C2FBlock");
			C2FSafety = new TemperatureSafetyViewModel(EventAggregator, "C2F");
			C2TrapSafety = new TemperatureSafetyViewModel(EventAggregator, "C2Trap");
		}

		#region IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		bool _Disposed;

		/// <summary>
		/// Null-conditional calls let an instance whose children were never created be disposed
		/// without error; the flag makes later calls return at once.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_Disposed)
				return;

			if (disposing)
			{
				Trap1Safety?.Dispose();
				M1BulkHeadSafety?.Dispose();
				BackRotarySafety?.Dispose();
				GCTransferLineSafety?.Dispose();
				Trap2Safety?.Dispose();
				M2BulkHeadSafety?.Dispose();
				FrontRotarySafety?.Dispose();
				SampleTransferLineSafety?.Dispose();

				WaterTrapSafety?.Dispose();
				C2FBlockSafety?.Dispose();
				C2FSafety?.Dispose();
				C2TrapSafety?.Dispose();
			}

			_Disposed = true;
		}
		#endregion
	}
}
