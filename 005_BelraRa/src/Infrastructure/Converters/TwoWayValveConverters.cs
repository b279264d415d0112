/*
 * Translates between the generic TwoWayValvePositions and the two valve-specific enums,
 * LoopValvePositions and TrapValvePositions, with one method for each direction. Each pair is the
 * inverse of the other for the four listed members, so a position converted out and back returns
 * unchanged.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using System;

namespace BelraRa.Infrastructure.Converters;

internal static class TwoWayValveConverters
{
    internal static TwoWayValvePositions ReturnTwoWayValvePosition(LoopValvePositions position)
    {
        switch (position)
        {
            // Inline maps to LoopValvePosition and Flush maps to FlushValvePosition, while Unknown
            // and Off keep their meaning.
            case LoopValvePositions.Unknown:
                return TwoWayValvePositions.Unknown;
            case LoopValvePositions.Inline:
                return TwoWayValvePositions.LoopValvePosition;
            case LoopValvePositions.Off:
                return TwoWayValvePositions.OffValvePosition;
            case LoopValvePositions.Flush:
                return TwoWayValvePositions.FlushValvePosition;
            // Any value not listed, such as an integer cast to the enum, throws
            // NotImplementedException; the other three methods do the same.
            default:
                throw new NotImplementedException();
        }
    }

    internal static LoopValvePositions ReturnLoopValvePosition(TwoWayValvePositions position)
    {
        switch (position)
        {
            case TwoWayValvePositions.Unknown:
                return LoopValvePositions.Unknown;
            case TwoWayValvePositions.LoopValvePosition:
                return LoopValvePositions.Inline;
            case TwoWayValvePositions.OffValvePosition:
                return LoopValvePositions.Off;
            case TwoWayValvePositions.FlushValvePosition:
                return LoopValvePositions.Flush;
            default:
                throw new NotImplementedException();
        }
    }

    internal static TwoWayValvePositions ReturnTwoWayValvePosition(TrapValvePositions position)
    {
        switch (position)
        {
            // The trap valve reuses the loop valve's two-way slots: M1M2 takes LoopValvePosition
            // and M2M3 takes FlushValvePosition.
            case TrapValvePositions.Unknown:
                return TwoWayValvePositions.Unknown;
            case TrapValvePositions.M1M2:
                return TwoWayValvePositions.LoopValvePosition;
            case TrapValvePositions.Off:
                return TwoWayValvePositions.OffValvePosition;
            case TrapValvePositions.M2M3:
                return TwoWayValvePositions.FlushValvePosition;
            default:
                throw new NotImplementedException();
        }
    }

    internal static TrapValvePositions ReturnTrapValvePosition(TwoWayValvePositions position)
    {
        switch (position)
        {
            case TwoWayValvePositions.Unknown:
                return TrapValvePositions.Unknown;
            // For example, LoopValvePosition read back for a trap valve gives M1M2, while
            // ReturnLoopValvePosition gives Inline for the same value.
            case TwoWayValvePositions.LoopValvePosition:
                return TrapValvePositions.M1M2;
            case TwoWayValvePositions.OffValvePosition:
                return TrapValvePositions.Off;
            case TwoWayValvePositions.FlushValvePosition:
                return TrapValvePositions.M2M3;
            default:
                throw new NotImplementedException();
        }
    }
}
