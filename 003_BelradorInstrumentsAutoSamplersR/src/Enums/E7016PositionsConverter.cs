using System;

namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// Turns the position a sequence or leak check names into a tower port.
    /// </summary>
    public static class E7016PositionsConverter
    {
        public const int FIRST_POSITION = 1;
        public const int LAST_POSITION = 16;

        /// <summary>
        /// The sequence names a tower port by its number ("5"). A text that is no number, or a
        /// number outside 1 to 16, is refused with an exception, so no tower is sent to a port it
        /// does not have.
        /// </summary>
        public static E7016Positions GetE7016PositionFromString(string position)
        {
            if (!int.TryParse(position?.Trim(), out var number))
                throw new ArgumentException($"'{position}' is not a tower position.", nameof(position));

            return GetE7016PositionFromInt(number);
        }

        public static E7016Positions GetE7016PositionFromInt(int position)
        {
            if (position < FIRST_POSITION || position > LAST_POSITION)
                throw new ArgumentOutOfRangeException(nameof(position), position,
                    $"A tower has positions {FIRST_POSITION} to {LAST_POSITION}.");

            return (E7016Positions)position;
        }
    }
}
