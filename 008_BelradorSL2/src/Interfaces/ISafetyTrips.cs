using System;
using System.Collections.Generic;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// The safeties of a device, or of several devices taken together.
	/// </summary>
	public interface ISafetyTrips
	{
		String Name { get; }

		Boolean IsAnySafetyTripped { get; }

		IEnumerable<ISafetyTripInfo> AllSafetyTripInfo { get; }
	}
}
