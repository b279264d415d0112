using System;
using System.ComponentModel;
using Belrador.MVVM.Models;

namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// A component of a Unicard board whose value is read from the board. Refresh publishes the
	/// current value again to the subscribers of the component's event; PropertyChanged tells when
	/// the value changes.
	/// </summary>
	/// <typeparam name="T">The type of the component's value.</typeparam>
	public interface IComponentValue<T> : IRefreshable, INotifyPropertyChanged
	{
		/// <summary>The logical name of the component, as its board's map gives it.</summary>
		String Name { get; }

		/// <summary>The current value of the component.</summary>
		T Value { get; }
	}
}
