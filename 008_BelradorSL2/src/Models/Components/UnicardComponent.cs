using System;
using System.Collections.Generic;
using System.ComponentModel;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models.Base;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A component on one physical channel of a Unicard board. It is named by the board's map, or
	/// by its channel when the map gives the channel no name (a virtual component).
	/// </summary>
	public abstract class UnicardComponent<T> : IComponentValue<T>, IVirtualUnicardComponent, IUnicardComponent
	{
		#region Fields

		private T _Value;

		#endregion Fields

		public event PropertyChangedEventHandler PropertyChanged;

		protected UnicardComponent(String physicalName, String logicalName, ComponentPublisher publisher)
		{
			PhysicalName = physicalName;
			Name = logicalName ?? physicalName;
			IsVirtualComponent = logicalName == null;
			Publisher = publisher;
		}

		#region Properties

		public String Name { get; }

		/// <summary>The board channel, e.g. Solenoid1 or TemperatureZone3.</summary>
		public String PhysicalName { get; }

		public Boolean IsVirtualComponent { get; }

		public T Value => _Value;

		protected ComponentPublisher Publisher { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Takes a new value and publishes it when it differs from the last one.
		/// </summary>
		protected void SetCurrentValue(T value)
		{
			if (EqualityComparer<T>.Default.Equals(_Value, value))
				return;
			_Value = value;
			RaisePropertyChanged(nameof(Value));
			if (Publisher.IsBroadcasting)
				Publish();
		}

		protected void RaisePropertyChanged(String propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public void Refresh()
		{
			Publish();
		}

		/// <summary>Publishes the component's value through its event.</summary>
		protected abstract void Publish();

		#endregion Methods
	}
}
