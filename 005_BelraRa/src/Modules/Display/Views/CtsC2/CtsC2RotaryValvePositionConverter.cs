/*
 * Turns valve position enums into display labels for one-way bindings. A LoopValvePositions value
 * of Inline shows "Load" and Flush shows "Dsrb/Bake"; a TrapValvePositions value of M2M3 shows
 * "M2GC". Any other value of either enum shows its own enum name. Null or any other type shows
 * "Error".
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Display.Views.CtsC2
{
    public class CtsC2RotaryValvePositionConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is LoopValvePositions loopValvePos)
            {
                switch (loopValvePos)
                {
                    case LoopValvePositions.Inline:
                        return "Load";
                    case LoopValvePositions.Flush:
                        return "Dsrb/Bake";
                    default:
                        return loopValvePos.ToString();
                }
            }
            else if (value is TrapValvePositions trapValvePos)
            {
                switch (trapValvePos)
                {
                    case TrapValvePositions.M2M3:
                        return "M2GC";
                    default:
                        return trapValvePos.ToString();
                }
            }
            else
            {
                return "Error";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting a label back to a position is not supported, so a TwoWay or
            // OneWayToSource binding with this converter throws.
            throw new NotSupportedException();
        }
    }
}
