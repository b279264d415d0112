using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.SL2.Interfaces;
using Belrador.SL2.Models;

namespace Belrador.SL2.Factories
{
	/// <summary>
	/// Builds ISafetyTrips views.
	/// </summary>
	public static class ISafetyTripsFactory
	{
		/// <summary>
		/// One view over the safeties of several devices; it reports a trip of any of them.
		/// </summary>
		public static ISafetyTrips AggregateSafetyTrips(String name, IEnumerable<ISafetyTrips> safetyTrips)
		{
			List<ISafetyTrips> sources = safetyTrips.ToList();
			return new SafetyTrips(name, () => sources.SelectMany(s => s.AllSafetyTripInfo));
		}
	}
}
