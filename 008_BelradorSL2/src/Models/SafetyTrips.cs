using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.SL2.Interfaces;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// The safeties a source gives, read afresh each time they are asked for.
	/// </summary>
	public sealed class SafetyTrips : ISafetyTrips
	{
		private readonly Func<IEnumerable<ISafetyTripInfo>> _GetSafetyTripInfo;

		public SafetyTrips(String name, Func<IEnumerable<ISafetyTripInfo>> getSafetyTripInfo)
		{
			Name = name;
			_GetSafetyTripInfo = getSafetyTripInfo;
		}

		public String Name { get; }

		public Boolean IsAnySafetyTripped => AllSafetyTripInfo.Any(i => i.IsSafetyTripped);

		public IEnumerable<ISafetyTripInfo> AllSafetyTripInfo => _GetSafetyTripInfo().ToList();
	}
}
