namespace Belrador.Ftdi
{
	/// <summary>
	/// The channels of a multi-channel FTDI hub; the driver lists each channel as its own device
	/// whose description ends with the channel letter.
	/// </summary>
	public enum FtdiChannel
	{
		A,
		B,
		C,
		D,
		E
	}
}
