using System;
using Belrador.MVVM.Models;

namespace Belrador.SL2.Models.Components
{
	/// <summary>
	/// A component of a board, whatever the type of its value.
	/// </summary>
	public interface IUnicardComponent : IRefreshable
	{
		String Name { get; }

		String PhysicalName { get; }
	}
}
