namespace Belrador.Common.Extensions.Information
{
    public static class StringInformationExtensions
    {
        /// <summary>
        /// True when the text reads as a number ("12", "-3", "1.5"); false for null, empty or any
        /// other text.
        /// </summary>
        public static bool IsNumeric(this string value)
        {
            return double.TryParse(value, out _);
        }
    }
}
