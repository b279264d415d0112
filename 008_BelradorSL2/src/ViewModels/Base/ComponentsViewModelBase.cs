/*
 * Fixes the base view model's component type to IComponentValue<T>, so a subclass picks only the
 * event, its arguments and T. The wiring constructor forwards the aggregator and the interface
 * type to ComponentViewModelCore, with null as its third argument.
 */
using System;
using Belrador.MVVM.Events;
using Belrador.SL2.Models.Base;
using Prism.Events;

namespace Belrador.SL2.ViewModels.Base
{
	/// <summary>
	/// Shows the components (solenoids, outputs, inputs) named by an interface's properties.
	/// </summary>
	public abstract class ComponentsViewModelBase<TEvent, TEventArgs, T> : ComponentViewModelCore<TEvent, TEventArgs, T, IComponentValue<T>>
		where TEvent : PubSubEvent<TEventArgs>, new()
		where TEventArgs : IGenericChangedEventArgs<T>
	{
		protected ComponentsViewModelBase()
		{
		}

		protected ComponentsViewModelBase(IEventAggregator eventAggregator, Type interfaceType, Boolean keepSubscriberReferenceAlive = false)
			: base(eventAggregator, interfaceType, null, keepSubscriberReferenceAlive)
		{
		}
	}
}
