using System;
using System.Collections.Generic;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// The serial ports of a device's boards and drives.
	/// </summary>
	public interface IComports
	{
		IEnumerable<ComportItem> GetComportItems();

		/// <summary>The item of the board at the hub address.</summary>
		ComportItem GetComportItem(Byte address);

		/// <summary>The item with the name.</summary>
		ComportItem GetComportItem(String name);
	}
}
