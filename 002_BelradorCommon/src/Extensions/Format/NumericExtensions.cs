using Belrador.Common.Functions.Formats.Numerics;

namespace Belrador.Common.Extensions.Format
{
    public static class NumericExtensions
    {
        /// <summary>
        /// Clamps the value to the byte range, as Bytes.LimitToByte does.
        /// </summary>
        public static byte LimitToByte(this int value)
        {
            return Bytes.LimitToByte(value);
        }
    }
}
