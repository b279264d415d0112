// Stand-in for a Unicard I/O board at the far end of its serial link. The boards are devices and
// are not here: this one keeps the last value written to each channel and reads it back, so a
// heated zone reads its setpoint and a solenoid or valve its commanded state.
using System.Collections.Concurrent;

namespace Devices
{
	/// <summary>
	/// A Unicard board that answers every read with the value last written to that channel
	/// (0 for a channel never written).
	/// </summary>
	public sealed class UnicardBoard
	{
		private readonly ConcurrentDictionary<string, double> _Channels = new ConcurrentDictionary<string, double>();

		public UnicardBoard(byte boardNumber)
		{
			BoardNumber = boardNumber;
		}

		public byte BoardNumber { get; }

		public void Write(string channel, double value)
		{
			_Channels[channel] = value;
		}

		public double Read(string channel)
		{
			return _Channels.TryGetValue(channel, out double value) ? value : 0;
		}
	}
}
