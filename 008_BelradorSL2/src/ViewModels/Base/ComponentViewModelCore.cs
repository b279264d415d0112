using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Belrador.MVVM.Events;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.ViewModels.Base
{
	/// <summary>
	/// Shows the board components named by the properties of an interface. It keeps each
	/// component that publishes through TEvent under its name (the args' sender is the component)
	/// and raises PropertyChanged for that name. Built, it asks the boards to publish their
	/// components, so it holds those of the boards that exist already.
	/// </summary>
	public abstract class ComponentViewModelCore<TEvent, TEventArgs, TValue, TComponent> : BelradorViewModelBase, IDisposable
		where TEvent : PubSubEvent<TEventArgs>, new()
		where TEventArgs : IGenericChangedEventArgs<TValue>
		where TComponent : class
	{
		#region Fields

		private readonly ConcurrentDictionary<String, TComponent> _Components = new ConcurrentDictionary<String, TComponent>();
		private readonly HashSet<String> _Names;
		private readonly Predicate<TEventArgs> _Filter;
		private SubscriptionToken _SubscriptionToken;
		private Boolean _Disposed;

		#endregion Fields

		#region Constructors

		protected ComponentViewModelCore()
		{
			_Names = new HashSet<String>();
		}

		/// <param name="eventAggregator">The aggregator the components publish through.</param>
		/// <param name="interfaceType">The interface whose properties (its own and inherited) name the components shown.</param>
		/// <param name="filter">A further test an event must pass, or null.</param>
		/// <param name="keepSubscriberReferenceAlive">Passed to the subscription.</param>
		protected ComponentViewModelCore(IEventAggregator eventAggregator, Type interfaceType, Predicate<TEventArgs> filter, Boolean keepSubscriberReferenceAlive)
			: base(eventAggregator)
		{
			_Names = new HashSet<String>(interfaceType.GetProperties()
				.Concat(interfaceType.GetInterfaces().SelectMany(i => i.GetProperties()))
				.Select(p => p.Name));
			_Filter = filter;
			_SubscriptionToken = eventAggregator?.GetEvent<TEvent>().Subscribe(OnComponentEvent, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);
			eventAggregator?.GetEvent<ComponentsRefreshRequestEvent>().Publish();
		}

		#endregion Constructors

		#region Methods

		/// <summary>The component with the name, or null until it has published.</summary>
		protected TComponent GetComponent(String name)
		{
			return _Components.TryGetValue(name, out TComponent component) ? component : null;
		}

		protected IEnumerable<TComponent> GetComponents()
		{
			return _Components.Values.ToList();
		}

		private void OnComponentEvent(TEventArgs e)
		{
			if (!_Names.Contains(e.PropertyName) || (_Filter != null && !_Filter(e)))
				return;
			if (e.Sender is TComponent component)
				_Components[e.PropertyName] = component;
			RaisePropertyChanged(e.PropertyName);
		}

		#endregion Methods

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Removes the subscription.</summary>
		protected virtual void Dispose(Boolean disposing)
		{
			if (_Disposed)
				return;
			if (disposing && _SubscriptionToken != null)
			{
				EventAggregator?.GetEvent<TEvent>().Unsubscribe(_SubscriptionToken);
				_SubscriptionToken = null;
			}
			_Disposed = true;
		}

		#endregion IDisposable
	}
}
