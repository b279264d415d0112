using System;
using Belrador.SL2.Interfaces;
using Belrador.SLX.Events;
using Prism.Events;

namespace Belrador.SL2.ViewModels.Base
{
	/// <summary>
	/// Shows the temperature zones named by an interface's properties.
	/// </summary>
	public abstract class TemperatureZoneViewModelBase : ComponentViewModelCore<TemperatureZoneEvent, TemperatureZoneEventArgs, Double, ITemperatureZone<Double>>
	{
		protected TemperatureZoneViewModelBase()
		{
		}

		protected TemperatureZoneViewModelBase(IEventAggregator eventAggregator, Type interfaceType, Boolean keepSubscriberReferenceAlive = false)
			: base(eventAggregator, interfaceType, null, keepSubscriberReferenceAlive)
		{
		}

		/// <summary>Shows the zone with the name under the display name.</summary>
		public void SetDisplayName(String name, String displayName)
		{
			GetComponent(name)?.DisplayName.SetValue(displayName);
		}
	}
}
