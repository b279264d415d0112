/*
 * Exposes the proportional valve output as a raw byte and as a status text derived from it, plus
 * the Aux1 output, all read from named base components. The class listens to its own
 * PropertyChanged so that each change of ProportionalValveDAC also raises a change for
 * ProportionalValveStatus.
 */
using System.ComponentModel;
using Belrador.SL2.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Infrastructure.Interfaces;
using Prism.Events;

namespace BelraRa.Infrastructure.ViewModels
{
	public class ProportionalValveViewModel : ComponentsViewModelBase<AnalogOutEvent, AnalogOutEventArgs, byte>, IProportionalValve
	{
		/// <summary>
		/// Name to watch and name to re-raise, set before the handler is attached.
		/// </summary>
		string _PropertyName;
		string _PropertyNameStatus;

		public ProportionalValveViewModel()
		{
			InitializeForDesignTime();

			if (IsDesignTime)
				return;
		}

		internal ProportionalValveViewModel(IEventAggregator eventAggregator)
			: base(eventAggregator, typeof(IProportionalValve), false)
		{
			if (IsDesignTime)
				return;

			Initialize();
		}

		void Initialize()
		{
			_PropertyName = nameof(ProportionalValveDAC);
			_PropertyNameStatus = nameof(ProportionalValveStatus);

			SubscribeToEvents();
		}

		void InitializeForDesignTime()
		{
			_PropertyName = "Design Time Name";
			_PropertyNameStatus = "Design Time Status";
		}

		void SubscribeToEvents()
		{
			this.PropertyChanged += ProportionalValveViewModel_PropertyChanged;
		}

		void UnsubscribeFromEvents()
		{
			this.PropertyChanged -= ProportionalValveViewModel_PropertyChanged;
		}

		public byte Aux1
		{
			get { return GetComponent("Aux1").Value; }
		}

		public byte ProportionalValveDAC
		{
			get { return GetComponent("ProportionalValveDAC").Value;}
		}

		public string ProportionalValveStatus
		{
			get
			{
				// Scales the byte against full scale 255 and rounds to a whole number: 128 gives
				// 128 / 255 * 100 = 50.2, shown as "128 50%"; 0 gives "0 0%" and 255 gives "255
				// 100%".
				double num = ProportionalValveDAC;
				double denom = 255;
				double percentage = num / denom * 100;

				return string.Format("{0} {1}%", ProportionalValveDAC, percentage.ToString("N0"));
			}
		}

		/// <summary>
		/// Without this re-raise, bindings to the computed status would not refresh when the DAC
		/// value changes.
		/// </summary>
		void ProportionalValveViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == _PropertyName)
				RaisePropertyChanged(_PropertyNameStatus);
		}

		#region IDisposable
		bool _Disposed;
		/// <summary>Dispose All resources used.</summary>
		protected override void Dispose(bool disposing)
		{
			if (_Disposed == false)
			{
				if (disposing)
				{
					UnsubscribeFromEvents();
				}
				_Disposed = true;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
