using System;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// The safety of one zone; its text is the zone's name, so a list of trips reads as a list of
	/// zones.
	/// </summary>
	public interface ISafetyTripInfo
	{
		String Name { get; }

		Boolean IsSafetyTripped { get; }
	}
}
