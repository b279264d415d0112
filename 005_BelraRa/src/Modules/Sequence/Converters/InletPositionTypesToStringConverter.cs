/*
 * WPF converter between InletPositionTypes and display text, delegating both directions to
 * InletPositionTypesConverter.
 */
using BelraRa.Infrastructure.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BelraRa.Modules.Sequence.Converters
{
   [ValueConversion(typeof(InletPositionTypes), typeof(string))]
   public class InletPositionTypesToStringConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // A null or a value of any other type shows as empty text instead of throwing.
         if (value == null || !(value is InletPositionTypes))
            return string.Empty;

         return InletPositionTypesConverter.ToString((InletPositionTypes)value);
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         // Null or empty text maps to InletPositionTypes.Empty without calling FromString.
         if (value == null || string.IsNullOrEmpty(value.ToString()))
            return InletPositionTypes.Empty;

         return InletPositionTypesConverter.FromString(value.ToString());
      }
   }
}
