using System;

namespace Belrador.SL2.Interfaces
{
	/// <summary>
	/// Tells whether a component stands for a channel its board's map gives no logical name to.
	/// </summary>
	public interface IVirtualUnicardComponent
	{
		Boolean IsVirtualComponent { get; }
	}
}
