using System;

namespace Belrador.Instruments.AutoSamplers.Rotary.Enums
{
    /// <summary>
    /// A 7032 is two sixteen-port towers behind one stream valve: ports 1 to 16 are tower one,
    /// ports 17 to 32 tower two, each at the same port number on its own tower.
    /// </summary>
    public static class E7032PositionsConverter
    {
        public const int POSITIONS_PER_TOWER = 16;

        /// <summary>
        /// The port on its own tower: Position5 gives Position5, Position21 also Position5.
        /// </summary>
        public static E7016Positions GetE7016PositionFromE7032Position(E7032Positions position)
        {
            if (position == E7032Positions.Undefined) return E7016Positions.Undefined;

            var number = (int)position;
            if (number > POSITIONS_PER_TOWER) number -= POSITIONS_PER_TOWER;

            return E7016PositionsConverter.GetE7016PositionFromInt(number);
        }

        /// <summary>
        /// The 7032 port of a tower port as the sequence names it on inlet one (tower one) or
        /// inlet two (tower two).
        /// </summary>
        public static E7032Positions GetE7032Position(E7016Positions position, TowerSelect tower)
        {
            if (position == E7016Positions.Undefined) return E7032Positions.Undefined;

            switch (tower)
            {
                case TowerSelect.One: return (E7032Positions)(int)position;
                case TowerSelect.Two: return (E7032Positions)((int)position + POSITIONS_PER_TOWER);
                default: throw new ArgumentOutOfRangeException(nameof(tower), tower, "A 7032 has towers one and two.");
            }
        }
    }
}
