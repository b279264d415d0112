/*
 * A WPF one-way converter that yields false when the bound InletTypes value reports IsRealTime and
 * true for any other InletTypes value.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Extensions;

namespace BelraRa.Infrastructure.Enums
{
    public class InletThreeIsEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-InletTypes input, and any exception caught below after it is logged,
            // produce Binding.DoNothing, so the target keeps its current value.
            if (value is InletTypes)
            {
                try
                {
                    var type = (InletTypes) value;
                    return type.IsRealTime() ? false : true;
                }
                catch (Exception ex)
                {
                    DebugLog.WriteToLog(Paths.Current.Logs, ex);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }

            return Binding.DoNothing;
        }

        /// <summary>
        /// ConvertBack throws, so only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException();}
    }
}
