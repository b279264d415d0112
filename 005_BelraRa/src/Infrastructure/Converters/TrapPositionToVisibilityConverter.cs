/*
 * WPF one-way converter that shows an element only when the bound TrapValvePositions equals the
 * position given as the converter parameter, so each button can mark the current trap valve
 * position.
 */
using BelraRa.Infrastructure.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace BelraRa.Infrastructure.Converters;

public class TrapPositionToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
            return Visibility.Hidden;
        
        if (parameter == null)
            return Visibility.Hidden;

        if (value is TrapValvePositions)
        {
            // Get values
            TrapValvePositions position = (TrapValvePositions)value;
            // The parameter must be a boxed TrapValvePositions, such as one supplied through
            // x:Static; a string parameter makes this cast throw InvalidCastException.
            TrapValvePositions button = (TrapValvePositions)parameter;
            if (position == button)
                return Visibility.Visible;
            else
                return Visibility.Hidden;
        }
        // Hidden, not Collapsed, so the element keeps its layout space.
        return Visibility.Hidden;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
