/*
 * Narrows the component view model to ICalibration<T> components: each TEvent whose sender is one
 * and whose name is a property of the interface is kept and announced under that name.
 */
using System;
using Belrador.MVVM.Events;
using Belrador.SL2.Models.Base;
using Prism.Events;

namespace Belrador.SL2.ViewModels.Base
{
	/// <summary>
	/// Shows the calibrated components (pressure sensors, analog inputs) named by an interface's
	/// properties.
	/// </summary>
	public abstract class CalibrationItemViewModelBase<TEvent, TEventArgs, T> : ComponentViewModelCore<TEvent, TEventArgs, T, ICalibration<T>>
		where TEvent : PubSubEvent<TEventArgs>, new()
		where TEventArgs : IGenericChangedEventArgs<T>
	{
		/// <summary>
		/// Subscribes to nothing and names no components, so no event is ever kept.
		/// </summary>
		protected CalibrationItemViewModelBase()
		{
		}

		/// <summary>
		/// The base subscribes, then asks the boards to publish, so existing components arrive at
		/// once.
		/// </summary>
		protected CalibrationItemViewModelBase(IEventAggregator eventAggregator, Type interfaceType, Predicate<TEventArgs> filter = null, Boolean keepSubscriberReferenceAlive = false)
			: base(eventAggregator, interfaceType, filter, keepSubscriberReferenceAlive)
		{
		}
	}
}
