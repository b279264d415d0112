using Belrador.MVVM.Events;

namespace Belrador.SLX.Events
{
	/// <summary>
	/// The value of PressureSensorEvent; PropertyName is the component's logical name and Sender the
	/// component itself.
	/// </summary>
	public class PressureSensorEventArgs : GenericChangedEventArgs<double>
	{
		public PressureSensorEventArgs() { }

		public PressureSensorEventArgs(double value, string propertyName, object sender) : base(value, propertyName, sender) { }
	}
}
