using System;
using System.Collections.Generic;
using System.Reflection;

namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// Maps the physical channels of a Unicard board (Solenoid1, TemperatureZone2, AnalogOut3, ...)
	/// to the logical names the program uses. A derived map declares one property per channel
	/// whose getter calls SetMapItemKey; reading the properties registers the pairs.
	/// </summary>
	public abstract class MapBase
	{
		#region Fields

		private readonly Dictionary<String, String> _MapItems = new Dictionary<String, String>();

		#endregion Fields

		#region Properties

		/// <summary>The folder the board's calibration file is kept in.</summary>
		public abstract String CalibrationPath { get; }

		/// <summary>The folder the board's settings file is kept in.</summary>
		public abstract String SettingsPath { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Registers the logical name of a physical channel. The returned default value is only
		/// there so that a map property can be declared with the component's type.
		/// </summary>
		protected T SetMapItemKey<T>(String physicalName, String logicalName)
		{
			_MapItems[physicalName] = logicalName;
			return default(T);
		}

		/// <summary>
		/// Reads every map property of the derived class, so each registers its pair, and returns
		/// the logical names by physical channel.
		/// </summary>
		public IReadOnlyDictionary<String, String> GetMapItems()
		{
			foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.Name == nameof(CalibrationPath) || property.Name == nameof(SettingsPath))
					continue;
				if (property.GetIndexParameters().Length == 0)
					property.GetValue(this);
			}
			return _MapItems;
		}

		/// <summary>
		/// The logical name of a physical channel, or null when the map does not name it.
		/// </summary>
		public String GetLogicalName(String physicalName)
		{
			GetMapItems();
			return _MapItems.TryGetValue(physicalName, out String logicalName) ? logicalName : null;
		}

		#endregion Methods
	}
}
