namespace Belrador.Common.Extensions.Text
{
    public static class StringExtensions
    {
        /// <summary>
        /// Cuts the text to at most maxLength characters; shorter text and null are returned as
        /// they are.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength)
                return value;

            return value.Substring(0, maxLength);
        }
    }
}
