using System;
using Belrador.Common.Enums;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A GC (or auxiliary) ready input. Its value is true when the contact is in the state the
	/// board's GC ready contact type names as ready (closed for Closed, open for Open; never
	/// for any other type).
	/// </summary>
	public sealed class GCIn : UnicardComponent<Boolean>
	{
		public GCIn(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
		}

		/// <summary>Takes the contact read from the board (non-zero is closed).</summary>
		internal void Update(Double boardValue, ContactType contactType)
		{
			Boolean isClosed = boardValue != 0;
			SetCurrentValue(contactType == ContactType.Closed ? isClosed : contactType == ContactType.Open && !isClosed);
		}

		protected override void Publish()
		{
			Publisher.EventAggregator?.GetEvent<GCInEvent>().Publish(new GCInEventArgs(Value, Name, this));
		}
	}
}
