/*
 * Exposes fan states to bindings in two ways: C2FFan, C2TrapFan and WaterTrapFan return the bool
 * Value of named components held by the base class, while Fan1 and Fan2 are local fields updated
 * from SolenoidEvent messages. The event-aggregator constructor stores the configuration and
 * subscribes at once, and Dispose(true) removes that subscription before the base is disposed.
 */
using System;
using System.ComponentModel;
using Belrador.MVVM.Events;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	public class FansViewModel : ComponentsViewModelBase<SolenoidEvent, SolenoidEventArgs, bool>, IFans, IFans4, IFans5, IFans6, IDisposable
	{
		readonly ConfigurationSub _ConfigurationSub;

		bool _Fan1;

		bool _Fan2;

		/// <summary>
		/// Token from the last subscribe; null when not subscribed, which is how
		/// UnsubscribeSolenoidEvents knows whether there is anything to remove.
		/// </summary>
		SubscriptionToken _SubscriptionToken;

		public FansViewModel()
		{
			if (IsDesignTime)
				return;
		}

		internal FansViewModel(IEventAggregator eventAggregator, ConfigurationSub configuration)
			: base(eventAggregator, typeof(IFans), false)
		{
			if (IsDesignTime)
				return;

			_ConfigurationSub = configuration;

			SubscribeEvents();
		}

		public bool C2FFan
		{
			get { return GetComponent("C2FFan").Value; }
		}

		public bool C2TrapFan
		{
			get { return GetComponent("C2TrapFan").Value; }
		}

		public bool Fan1
		{
			get => _Fan1;
			private set => SetProperty(ref _Fan1, value);
		}

		public bool Fan2
		{
			get => _Fan2;
			private set => SetProperty(ref _Fan2, value);
		}

		public bool WaterTrapFan
		{
			get { return GetComponent("WaterTrapFan").Value; }
		}

		void ConfigurationSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(_ConfigurationSub.IsLegacyHardware))
			{
				if (_ConfigurationSub.IsLegacyHardware)
					SubscribeSolenoidEvents();
				else
					UnsubscribeSolenoidEvents();
			}
		}

		/// <summary>
		/// Maps each message onto a fan by property name: "Fan1" or "WaterTrap" sets Fan1, "Fan2"
		/// or "C2FBlock" sets Fan2, and any other name is ignored. For example PropertyName
		/// "C2FBlock" with Value true sets Fan2 to true.
		/// </summary>
		void OnEventCallBack(SolenoidEventArgs obj)
		{
			// Support legacy or new firmware
			// *If* the fans are exposed
			if (obj.PropertyName == "Fan1" || obj.PropertyName == "WaterTrap")
				Fan1 = obj.Value;
			else if (obj.PropertyName == "Fan2" || obj.PropertyName == "C2FBlock")
				Fan2 = obj.Value;
		}

		void SubscribeEvents()
		{
			SubscribeSolenoidEvents();
		}

		void SubscribeSolenoidEvents()
		{
			if (EventAggregator != null)
				_SubscriptionToken = EventAggregator.GetEvent<SolenoidEvent>()
					.Subscribe(
						OnEventCallBack
						);
		}

		void UnsubscribeEvents()
		{
			UnsubscribeSolenoidEvents();
		}

		void UnsubscribeSolenoidEvents()
		{
			if (EventAggregator != null)
				if (_SubscriptionToken != null)
				{
					EventAggregator.GetEvent<SolenoidEvent>().Unsubscribe(_SubscriptionToken);
					// Clearing the token turns a second unsubscribe, such as from a repeated
					// Dispose, into a no-op.
					_SubscriptionToken = null;
				}
		}

		#region IDisposable
		bool _Disposed;
		/// <summary>Dispose All resources used.</summary>
		protected override void Dispose(bool disposing)
		{
			// The flag lets the unsubscribe run only once, while base.Dispose is still called on
			// every call.
			if (_Disposed == false)
			{
				if (disposing)
				{
					UnsubscribeEvents();
				}
				_Disposed = true;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
