using System;

namespace Belrador.Common.Extensions.Mathematics
{
    public static class MathematicsExtensions
    {
        /// <summary>
        /// Rounds a value that may be missing: null stays null, anything else is rounded to the
        /// given number of decimals (away from zero at the midpoint).
        /// </summary>
        public static double? RoundNullables(this double? value, int decimals = 0)
        {
            if (value == null)
                return null;

            return Math.Round(value.Value, decimals, MidpointRounding.AwayFromZero);
        }
    }
}
