/*
 * Puts several UnicardController boards behind one IUnicardComponents, and every name lookup
 * searches the boards in the order AddUnicard added them. Start runs a background loop that calls
 * Communicate under _CommunicationLock and then waits CommunicationInterval, repeating until its
 * token is cancelled. ShutDown cancels that token and runs one last Communicate under the same
 * lock, so the final exchange never runs alongside a cycle. Communicate derives the combined
 * IsCommunicating state and publishes MultiUnicardCommunicationEvent only when that state changes,
 * while Refresh republishes everything on demand. With a null event aggregator, nothing is
 * subscribed or published.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belrador.MVVM.Models;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;
using Belrador.SL2.Models.Base;
using Belrador.SL2.Models.Components;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.Controllers
{
	/// <summary>
	/// A device made of several Unicard boards, whose components are found by name across all of
	/// them. Start runs a communication cycle with every board each CommunicationInterval.
	/// </summary>
	public abstract class MultiUnicardController : IUnicardComponents, IRefreshable, IDisposable
	{
		#region Fields

		/// <summary>The time between two communication cycles.</summary>
		public static readonly TimeSpan CommunicationInterval = TimeSpan.FromMilliseconds(250);

		/// <summary>
		/// Keeps the boards in the order set by AddUnicard; GetUnicard returns the first board in
		/// this order that has a component of the given name.
		/// </summary>
		private readonly List<UnicardController> _Unicards = new List<UnicardController>();
		/// <summary>
		/// Shared by the communication loop and ShutDown, so their exchanges with the boards never
		/// overlap.
		/// </summary>
		private readonly Object _CommunicationLock = new Object();
		private CancellationTokenSource _CommunicationCancellation;
		private Boolean _IsCommunicating;
		private Boolean _Disposed;

		#endregion Fields

		protected MultiUnicardController(IEventAggregator eventAggregator)
		{
			EventAggregator = eventAggregator;
			// The delegate enumerates _Unicards only when it is called, so it covers whatever
			// boards have been added by then, not only those present now.
			SafetyTrips = new SafetyTrips(GetType().Name, () => _Unicards.SelectMany(u => u.SafetyTrips.AllSafetyTripInfo));
			eventAggregator?.GetEvent<ComponentsRefreshRequestEvent>().Subscribe(RefreshComponents);
		}

		#region Properties

		public IEventAggregator EventAggregator { get; }

		/// <summary>The ports of the boards, addressed by board number.</summary>
		public IComports Comports => new Comports(_Unicards.Select(u => new ComportItem("Unicard" + u.BoardNumber, u.BoardNumber, u.Comport)));

		/// <summary>True while every board communicates.</summary>
		public Boolean IsCommunicating => _IsCommunicating;

		public ISafetyTrips SafetyTrips { get; }

		#endregion Properties

		#region Methods

		protected void AddUnicard(UnicardController unicard)
		{
			_Unicards.Add(unicard);
		}

		/// <summary>Starts the communication cycles.</summary>
		public void Start()
		{
			// Creates a new source on each call; the loop below captures this source's token, not
			// the field.
			_CommunicationCancellation = new CancellationTokenSource();
			CancellationToken token = _CommunicationCancellation.Token;
			Task.Run(async () =>
			{
				while (!token.IsCancellationRequested)
				{
					lock (_CommunicationLock)
						Communicate();
					// The wait is outside the lock, so ShutDown can take the lock between cycles.
					// The wait is not given the token, so after Cancel the loop ends only once the
					// current wait is over. Each period is therefore at least 250 ms plus the time
					// Communicate takes.
					await Task.Delay(CommunicationInterval);
				}
			});
		}

		/// <summary>
		/// One exchange with every board; publishes a MultiUnicardCommunicationEvent when the
		/// boards start or stop communicating.
		/// </summary>
		protected virtual void Communicate()
		{
			// One timestamp serves the whole cycle, so every board gets the same time.
			DateTime time = DateTime.Now;
			foreach (UnicardController unicard in _Unicards)
				unicard.Communicate(time);

			// The result is false when there are no boards. With three boards of which one is not
			// communicating, it is also false.
			Boolean isCommunicating = _Unicards.Count > 0 && _Unicards.All(u => u.IsCommunicating);
			// Publishes only on a change, so a steady state sends nothing from one cycle to the
			// next.
			if (isCommunicating != _IsCommunicating)
			{
				_IsCommunicating = isCommunicating;
				EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Publish(new MultiUnicardCommunicationEventArgs(isCommunicating, nameof(IsCommunicating), this));
			}
		}

		/// <summary>Publishes every component's value and the boards' communication states again.</summary>
		public virtual void Refresh()
		{
			// Component values go first, then each board's state, then the combined state, which
			// is published even when it has not changed.
			RefreshComponents();
			foreach (UnicardController unicard in _Unicards)
				unicard.PublishIsCommunicating();
			EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Publish(new MultiUnicardCommunicationEventArgs(_IsCommunicating, nameof(IsCommunicating), this));
		}

		/// <summary>Publishes every component's value again.</summary>
		private void RefreshComponents()
		{
			foreach (IUnicardComponent component in _Unicards.SelectMany(u => u.GetComponents()))
				component.Refresh();
		}

		public void SendLinkActive()
		{
			foreach (UnicardController unicard in _Unicards)
				unicard.SendLinkActive();
		}

		/// <summary>
		/// Turns the boards' heaters and outputs off, writes that to the boards, and stops the
		/// communication cycles.
		/// </summary>
		public void ShutDown()
		{
			// The lock waits for any running cycle to finish before the boards are shut down.
			_CommunicationCancellation?.Cancel();
			lock (_CommunicationLock)
			{
				foreach (UnicardController unicard in _Unicards)
					unicard.ShutDown();
				// This exchange writes the shut-down state to the boards, and it may publish a
				// change in the combined state.
				Communicate();
			}
		}

		public void SaveCalibrationData()
		{
			foreach (UnicardController unicard in _Unicards)
				unicard.SaveCalibrationData();
		}

		/// <summary>Stops the components publishing their changes; Refresh still publishes.</summary>
		protected void DisableDataEventBroadcasts()
		{
			foreach (UnicardController unicard in _Unicards)
				unicard.SetIsBroadcasting(false);
		}

		#endregion Methods

		#region IUnicardComponents

		public IComponentSetValue<Boolean> GetSolenoid(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.Solenoids), name);

		/// <summary>
		/// Builds the list now, so later AddUnicard calls do not change it.
		/// </summary>
		public IEnumerable<IComponentSetValue<Boolean>> GetSolenoids() => _Unicards.SelectMany(u => u.Solenoids).ToList();

		public IComponentSetValue<Byte> GetAnalogOut(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.AnalogOuts), name);

		/// <summary>
		/// Finds the first board whose analog outputs include the name, then asks that board for
		/// the digital view. It throws KeyNotFoundException when no board has an output of that
		/// name.
		/// </summary>
		public IComponentSetValue<Boolean> GetAnalogOut(Boolean isDigital, String name) => GetUnicard(u => u.AnalogOuts, name).GetAnalogOut(isDigital, name);

		public ICalibration<Double> GetAnalogIn(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.AnalogIns), name);

		public ICalibration<Double> GetPressureSensor(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.PressureSensors), name);

		public ITemperatureZone<Double> GetTemperatureZone(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.TemperatureZones), name);

		public ITemperatureZone<Boolean> GetTemperatureZone(Boolean isDigital, String name) => GetUnicard(u => u.TemperatureZones, name).GetTemperatureZone(isDigital, name);

		public IEnumerable<ITemperatureZone<Double>> GetTemperatureZones() => _Unicards.SelectMany(u => u.TemperatureZones).ToList();

		public IComponentValue<Boolean> GetGCIn(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.GCIns), name);

		public IComponentSetValue<Boolean> GetGCOut(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.GCOuts), name);

		public IComponentSetValue<Boolean> GetLED(String name) => UnicardController.Find(_Unicards.SelectMany(u => u.LEDs), name);

		public void RefreshComponent(String name)
		{
			UnicardController.Find(_Unicards.SelectMany(u => u.GetComponents()), name).Refresh();
		}

		private UnicardController GetUnicard(Func<UnicardController, IEnumerable<IUnicardComponent>> components, String name)
		{
			foreach (UnicardController unicard in _Unicards)
				if (components(unicard).Any(c => c.Name == name))
					return unicard;
			throw new KeyNotFoundException("No Unicard component is named " + name);
		}

		#endregion IUnicardComponents

		#region IDisposable

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Stops the communication cycles.</summary>
		protected virtual void Dispose(Boolean disposing)
		{
			// A second call does nothing.
			if (_Disposed)
				return;
			if (disposing)
			{
				// Stops the loop and frees the source; Dispose does not call ShutDown.
				_CommunicationCancellation?.Cancel();
				_CommunicationCancellation?.Dispose();
			}
			_Disposed = true;
		}

		#endregion IDisposable
	}
}
