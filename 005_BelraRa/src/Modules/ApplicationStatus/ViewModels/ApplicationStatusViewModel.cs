/*
 * Presents application status for binding: a communication flag fed by
 * MultiUnicardCommunicationEvent, pressure-sensor readings, and process and step timers. The
 * timers are driven by the class's own PropertyChanged handler. A change of IsBusy restarts them,
 * and each change of Elapsed while busy refreshes them. Initialize makes the subscriptions, and
 * Dispose undoes them and disposes PressureSensors.
 */
using System;
using System.ComponentModel;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Properties;
using Prism.Events;

namespace BelraRa.Modules.ApplicationStatus.ViewModels
{
	public sealed class ApplicationStatusViewModel : ApplicationStatusViewModelBase, IDisposable
	{
		private bool _IsCommunicating;
		private DateTime _ProcessStartTime;
		private string _ProcessTime;
		private string _StepTime;
		private bool _Disposed;

		public bool IsCommunicating
		{
			// In test mode the getter reports true whatever the last event carried, though events
			// still update the backing field.
			get { if ( Settings.Default.IsTestMode ) { return true; } return _IsCommunicating; }
		   private set { SetProperty( ref _IsCommunicating, value ); }
		}

		public ApplicationStatusViewModel()
		{
			// The design-time path builds PressureSensors without an aggregator and subscribes to
			// nothing.
			InitializeForDesignTime();
		}

		internal ApplicationStatusViewModel( IEventAggregator eventAggregator ) : base( eventAggregator )
		{
			if ( IsDesignTime ) { return; }
			Initialize();
		}

		public PressureSensorsViewModel PressureSensors { get; private set; }

		public string ProcessTime
		{
			get { return _ProcessTime; }
			set
			{ SetProperty( ref _ProcessTime, value ); }
		}
		public string StepTime
		{
			get { return _StepTime; }
			set
			{ SetProperty( ref _StepTime, value); }
		}

		private void Initialize()
		{
			PressureSensors	= new PressureSensorsViewModel( EventAggregator );
			SubscribeToEvents();
			// This is raised after SubscribeToEvents so the handler sees it.
			// ResetProcessAndStepTime then seeds the start time and sets both strings to 00:00:00.
			RaisePropertyChanged( nameof( IsBusy ) );
		}

		private void InitializeForDesignTime()
		{
			PressureSensors	= new PressureSensorsViewModel();
		}

		private void OnComCallBack( MultiUnicardCommunicationEventArgs obj )
		{
			IsCommunicating		= obj.Value;
		}
		
	   private void SubscribeToEvents()
		{
			PropertyChanged	+= ApplicationStatusViewModel_PropertyChanged;	
			EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Subscribe( OnComCallBack );
		}

		private void UnsubscribeFromEvents()
		{
			PropertyChanged	 -= ApplicationStatusViewModel_PropertyChanged;
			EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe( OnComCallBack );
		}

		private void ResetProcessAndStepTime()
		{
			_ProcessStartTime	= DateTime.Now;
			TimeSpan invalid	= TimeSpan.Zero;
			ProcessTime	= invalid.ToString();
			invalid		= TimeSpan.Zero;
			StepTime	= invalid.ToString();
		}

		private void UpdateProcessAndStepTime()
		{
			StepTime	= Elapsed;
			// This is the time since the last IsBusy change. The hh specifier is the hours
			// component, so 25 h 30 min shows as 01:30:00.
			ProcessTime	= ( DateTime.Now.Subtract( _ProcessStartTime ) ).ToString( @"hh\:mm\:ss" );
		}

		private void ApplicationStatusViewModel_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			switch ( e.PropertyName)
			{
				// Any change of IsBusy, to true or to false, restarts both timers.
				case nameof( IsBusy ):
					ResetProcessAndStepTime();
					break;
				case nameof( Elapsed ):
					if ( IsBusy ) { UpdateProcessAndStepTime(); }
					break;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( !_Disposed )
			{
				if ( disposing )
				{
					// This runs only once because of _Disposed, but base.Dispose still runs on
					// every call.
					UnsubscribeFromEvents();
					PressureSensors?.Dispose();
				}
				_Disposed		= true;
			}
			base.Dispose( disposing );
		}
	}
}
