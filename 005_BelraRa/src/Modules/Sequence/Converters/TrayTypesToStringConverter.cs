/*
 * WPF converter between TrayTypes and display text, delegating both directions to
 * TrayTypesConverter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Sequence.Converters
{
   [ValueConversion(typeof(TrayTypes), typeof(string))]
   public class TrayTypesToStringConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (value == null || !(value is TrayTypes))
            return string.Empty;

         return TrayTypesConverter.ToString((TrayTypes)value);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Only null maps to TrayTypes.None here. An empty string is still passed to FromString.
         if (value == null)
            return TrayTypes.None;

         return TrayTypesConverter.FromString(value.ToString());
      }
   }
}
