/*
 * Maps an inlet number, given as InletTypes or int, to an EightPortValvePositions member. Inlets 1
 * to 4 map to InletOne to InletFour, and any other number, such as 0 or 5, throws
 * NotImplementedException.
 */
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using System;

namespace BelraRa.Infrastructure.Converters;

internal static class EightPortValveConvertors
{
    public static EightPortValvePositions ConvertInletToPosition(InletTypes inlet)
        => InternalConvert(Convert.ToInt32(inlet));

    public static EightPortValvePositions ConvertInletToPosition(int inlet)
        => InternalConvert(inlet);

    private static EightPortValvePositions InternalConvert(int inlet)
    {
        if(inlet == 1)
            return EightPortValvePositions.InletOne;

        if (inlet == 2)
            return EightPortValvePositions.InletTwo;

        if (inlet == 3)
            return EightPortValvePositions.InletThree;
        
        if (inlet == 4)
            return EightPortValvePositions.InletFour;

        throw new NotImplementedException("Invalid Inlet");
    }
}
