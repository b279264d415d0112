using System.Collections.Generic;
using System.Linq;
using Devices;

namespace Belrador.Ftdi
{
	/// <summary>
	/// Finds the serial ports of the attached FTDI hubs through the FTDI driver's device list.
	/// </summary>
	public static class BelradorFtdi
	{
		/// <summary>
		/// The descriptions of every attached FTDI device channel, in the driver's order.
		/// </summary>
		public static List<string> GetDeviceDescriptions()
		{
			return FtdiDriver.GetDevices().Select(d => d.Description).ToList();
		}

		/// <summary>
		/// The COM port number of the channel of the hub with the given description, or 0 when no
		/// such hub channel is attached. The driver lists a channel as the hub description followed
		/// by a space and the channel letter.
		/// </summary>
		public static byte GetPortFor(string description, FtdiChannel channel)
		{
			string channelDescription = description + " " + channel;
			FtdiDeviceInfo device = FtdiDriver.GetDevices().FirstOrDefault(d => d.Description == channelDescription);
			return device?.Comport ?? 0;
		}
	}
}
