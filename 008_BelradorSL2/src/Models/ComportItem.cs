using System;

namespace Belrador.SL2.Models
{
	/// <summary>
	/// The serial port of one board or drive: its name, its address on the hub (the board number)
	/// and the COM port number (0 when it has none).
	/// </summary>
	public sealed class ComportItem
	{
		public ComportItem(String name, Byte address, Byte comport)
		{
			Name = name;
			Address = address;
			Comport = comport;
		}

		public String Name { get; }
		public Byte Address { get; }
		public Byte Comport { get; }
	}
}
