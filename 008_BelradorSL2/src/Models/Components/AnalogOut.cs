using System;
using System.ComponentModel;
using Belrador.SL2.Models.Base;
using Belrador.SLX.Events;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// An analog output of a board, set as a level from 0 to 255. It can also be driven as an
	/// on/off output through Digital, where on is full scale.
	/// </summary>
	public sealed class AnalogOut : UnicardComponent<Byte>, IComponentSetValue<Byte>
	{
		public AnalogOut(String physicalName, String logicalName, ComponentPublisher publisher)
			: base(physicalName, logicalName, publisher)
		{
			Digital = new DigitalAnalogOut(this);
		}

		/// <summary>The output as an on/off output; once used, changes are also published as solenoid events.</summary>
		public DigitalAnalogOut Digital { get; }

		internal Boolean IsUsedAsDigital { get; set; }

		public void SetValue(Byte value)
		{
			SetCurrentValue(value);
		}

		protected override void Publish()
		{
			Publisher.EventAggregator?.GetEvent<AnalogOutEvent>().Publish(new AnalogOutEventArgs(Value, Name, this));
			if (IsUsedAsDigital)
				Publisher.EventAggregator?.GetEvent<SolenoidEvent>().Publish(new SolenoidEventArgs(Digital.Value, Name, Digital));
		}
	}

	/// <summary>An analog output seen as an on/off output.</summary>
	public sealed class DigitalAnalogOut : IComponentSetValue<Boolean>
	{
		private readonly AnalogOut _AnalogOut;

		internal DigitalAnalogOut(AnalogOut analogOut)
		{
			_AnalogOut = analogOut;
		}

		/// <summary>The analog output's own changes, with the analog output as sender.</summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _AnalogOut.PropertyChanged += value; }
			remove { _AnalogOut.PropertyChanged -= value; }
		}

		public String Name => _AnalogOut.Name;

		public Boolean Value => _AnalogOut.Value != 0;

		public void SetValue(Boolean value)
		{
			_AnalogOut.SetValue(value ? Byte.MaxValue : Byte.MinValue);
		}

		public void Refresh()
		{
			_AnalogOut.Refresh();
		}
	}
}
