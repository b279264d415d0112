using System;
using Belrador.SL2.Models.Base;
using Prism.Events;

namespace Belrador.SL2.Controllers
{
	/// <summary>
	/// A Unicard board whose channels are named by a map of type TMap.
	/// </summary>
	public abstract class UnicardController<TMap> : UnicardController where TMap : MapBase
	{
		protected UnicardController(IEventAggregator eventAggregator, TMap map, Byte boardNumber, Byte comport)
			: base(eventAggregator, map, boardNumber, comport)
		{
			Map = map;
		}

		public TMap Map { get; }
	}
}
