using Belrador.SL2.Models.Components;

namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// A component whose raw board reading is turned into its value through a gain and a zero.
	/// </summary>
	/// <typeparam name="T">The type of the component's value.</typeparam>
	public interface ICalibration<T> : IComponentValue<T>, ICalibrationItems
	{
		/// <summary>The name the component is shown under.</summary>
		DisplayName DisplayName { get; }
	}
}
