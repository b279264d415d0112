namespace Belrador.Common.Functions.Formats.Numerics
{
    public static class Bytes
    {
        /// <summary>
        /// Clamps the value to the byte range: below 0 gives 0, above 255 gives 255.
        /// </summary>
        public static byte LimitToByte(this int value)
        {
            if (value < byte.MinValue)
                return byte.MinValue;

            if (value > byte.MaxValue)
                return byte.MaxValue;

            return (byte)value;
        }
    }
}
