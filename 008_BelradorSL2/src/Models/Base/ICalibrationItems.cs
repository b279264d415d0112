namespace Belrador.SL2.Models.Base
{
	/// <summary>
	/// The gain and zero of a calibrated component.
	/// </summary>
	public interface ICalibrationItems
	{
		ICalibrationValue Gain { get; }

		ICalibrationValue Zero { get; }
	}
}
