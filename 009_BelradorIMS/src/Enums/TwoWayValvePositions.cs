namespace Belrador.IMS.Enums
{
    /// <summary>
    /// Positions of a two-way rotary valve (loop or trap valve). The valve turns between two
    /// stall stops; its encoder voltage is highest at the upper stop and lowest at the lower stop.
    /// </summary>
    public enum TwoWayValvePositions
    {
        /// <summary>The encoder voltage is in none of the position windows.</summary>
        Unknown = 0,

        /// <summary>Upper position (loop Inline, trap M1M2).</summary>
        LoopValvePosition = 1,

        /// <summary>Middle position, both flow paths closed.</summary>
        OffValvePosition = 2,

        /// <summary>Lower position (loop Flush, trap M2M3).</summary>
        FlushValvePosition = 3
    }
}
