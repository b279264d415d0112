/*
 * Subscribes to UnicardCommunicationEvent for one board in the constructor and copies each event's
 * value into IsCommunicating; Dispose unsubscribes once.
 */
using System;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.ViewModels
{
	/// <summary>
	/// Shows whether one board, given by its number, communicates.
	/// </summary>
	public class UnicardCommunicationViewModel : BelradorViewModelBase, IDisposable
	{
		private readonly SubscriptionToken _SubscriptionToken;
		private Boolean _IsCommunicating;
		private Boolean _Disposed;

		public UnicardCommunicationViewModel(IEventAggregator eventAggregator, Byte boardNumber)
			: base(eventAggregator)
		{
			BoardNumber = boardNumber;
			// Only events whose Filter equals the board number pass, so a view model for board 3
			// ignores events for board 1. Handlers run on the publisher's thread.
			_SubscriptionToken = eventAggregator?.GetEvent<UnicardCommunicationEvent>().Subscribe(OnCommunicationEvent, ThreadOption.PublisherThread, false, e => e.Filter == boardNumber);
		}

		public Byte BoardNumber { get; }

		public Boolean IsCommunicating
		{
			get => _IsCommunicating;
			private set => SetProperty(ref _IsCommunicating, value);
		}

		private void OnCommunicationEvent(UnicardCommunicationEventArgs e)
		{
			IsCommunicating = e.Value;
		}

		/// <summary>
		/// There is no finalizer, so the subscription is removed only when Dispose is called.
		/// </summary>
		public void Dispose()
		{
			if (_Disposed)
				return;
			if (_SubscriptionToken != null)
				EventAggregator?.GetEvent<UnicardCommunicationEvent>().Unsubscribe(_SubscriptionToken);
			_Disposed = true;
		}
	}
}
