using System;
using Prism.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// The event aggregator a board's components publish their changes through, and whether change
	/// broadcasts are on. A refresh publishes even while they are off.
	/// </summary>
	public sealed class ComponentPublisher
	{
		public ComponentPublisher(IEventAggregator eventAggregator)
		{
			EventAggregator = eventAggregator;
			IsBroadcasting = true;
		}

		public IEventAggregator EventAggregator { get; }

		public Boolean IsBroadcasting { get; set; }
	}
}
