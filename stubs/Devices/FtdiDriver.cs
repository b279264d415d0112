// Stand-in for the FTDI USB driver's list of attached devices (hubs and their channels). No
// hub is attached here, so the list is empty and every port lookup finds none.
using System.Collections.Generic;

namespace Devices
{
	/// <summary>One channel of an attached FTDI device, as the driver lists it.</summary>
	public sealed class FtdiDeviceInfo
	{
		public FtdiDeviceInfo(string description, byte comport)
		{
			Description = description;
			Comport = comport;
		}

		public string Description { get; }

		public byte Comport { get; }
	}

	/// <summary>The driver's device list: no hub is attached.</summary>
	public static class FtdiDriver
	{
		public static IList<FtdiDeviceInfo> GetDevices()
		{
			return new List<FtdiDeviceInfo>();
		}
	}
}
