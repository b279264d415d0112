/*
 * WPF one-way converter that picks a diagnostic button label from an E7200Types value and a button
 * key passed as the converter parameter; either being null gives "None".
 */
using BelraRa.Infrastructure.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BelraRa.Infrastructure.Converters;

public class E7200DiagnosticButtonLabelConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
            return "None";
        if (parameter == null)
            return "None";

        string parameter2 = parameter.ToString();
        // Unboxing throws InvalidCastException if the bound value is not an E7200Types.
        E7200Types e7200Type = ((E7200Types)value);
        // The key is upper-cased, so "m1" and "M1" both match; keys other than INJECT, M1 and M2
        // give "Unknown".
        switch (parameter2.ToUpper())
        {
            case "INJECT":
                if (e7200Type == E7200Types.Is7200Cts)
                    return "Inject";
                else
                    return "Inject";
            case "M1":
                // For example, key "M1" gives "M1 Fan" for Is7200Cts and "Cryo M1" for any other
                // type.
                if (e7200Type == E7200Types.Is7200Cts)
                    return "M1 Fan";
                else
                    return "Cryo M1";
            case "M2":
                if (e7200Type == E7200Types.Is7200Cts)
                    return "M2 Fan";
                else
                    return "Cryo M2";
        }
        return "Unknown";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
