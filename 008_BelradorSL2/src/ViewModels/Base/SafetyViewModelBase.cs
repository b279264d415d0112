/*
 * Subscribes to TemperatureZoneEvent for one component name in the constructor, keeps
 * IsSafetyTripped equal to the sending zone's flag, and unsubscribes on Dispose.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.ViewModels.Base
{
	/// <summary>
	/// Shows whether the safety of one temperature zone, named at construction, has tripped; it
	/// follows the zone's TemperatureZoneEvents.
	/// </summary>
	public abstract class SafetyViewModelBase : BelradorViewModelBase, IDisposable
	{
		private readonly SubscriptionToken _SubscriptionToken;
		private Boolean _IsSafetyTripped;
		private Boolean _Disposed;

		protected SafetyViewModelBase(IEventAggregator eventAggregator, String componentName)
			: base(eventAggregator)
		{
			ComponentName = componentName;
			// The filter passes only events whose PropertyName equals componentName, and the
			// handler runs on the publisher's thread. With a null aggregator there is no token,
			// and the flag stays false.
			_SubscriptionToken = eventAggregator?.GetEvent<TemperatureZoneEvent>().Subscribe(OnTemperatureZoneEvent, ThreadOption.PublisherThread, false, e => e.PropertyName == componentName);
		}

		public String ComponentName { get; }

		public Boolean IsSafetyTripped
		{
			get => _IsSafetyTripped;
			private set => SetProperty(ref _IsSafetyTripped, value);
		}

		private void OnTemperatureZoneEvent(TemperatureZoneEventArgs e)
		{
			// Events whose sender is not a double-valued zone leave the flag unchanged.
			if (e.Sender is ITemperatureZone<Double> zone)
				IsSafetyTripped = zone.IsSafetyTripped;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(Boolean disposing)
		{
			if (_Disposed)
				return;
			// Only a real subscription is removed, and only once.
			if (disposing && _SubscriptionToken != null)
				EventAggregator?.GetEvent<TemperatureZoneEvent>().Unsubscribe(_SubscriptionToken);
			_Disposed = true;
		}
	}
}
