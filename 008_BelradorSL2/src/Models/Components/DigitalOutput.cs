using System;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// An on/off output of a board: a solenoid, a GC start contact or an LED. Its value is the one
	/// commanded; it is written to the board on each communication cycle. Only solenoids publish
	/// their changes (as a SolenoidEvent).
	/// </summary>
	public sealed class DigitalOutput : UnicardComponent<Boolean>, IComponentSetValue<Boolean>
	{
		private readonly Boolean _IsSolenoid;

		public DigitalOutput(String physicalName, String logicalName, ComponentPublisher publisher, Boolean isSolenoid)
			: base(physicalName, logicalName, publisher)
		{
			_IsSolenoid = isSolenoid;
		}

		/// <summary>True when the board drives this output with the opposite polarity.</summary>
		public Boolean IsInversed { get; internal set; }

		/// <summary>The level written to the board's channel.</summary>
		internal Double BoardValue => (Value ^ IsInversed) ? 1 : 0;

		public void SetValue(Boolean value)
		{
			SetCurrentValue(value);
		}

		protected override void Publish()
		{
			if (_IsSolenoid)
				Publisher.EventAggregator?.GetEvent<SolenoidEvent>().Publish(new SolenoidEventArgs(Value, Name, this));
		}
	}
}
