/*
 * A WPF one-way value converter that turns an InletTypes value into a bool, which is true unless
 * the type reports Is7032 or Is7032D.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Extensions;

namespace BelraRa.Infrastructure.Enums
{
    public class InletOneNot7032ToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-InletTypes value skips conversion and falls through to
            // Binding.DoNothing, which leaves the bound target unchanged.
            if (value is InletTypes)
            {
                try
                {
                    var towerPosition = (InletTypes)value;
                    return towerPosition.Is7032() || towerPosition.Is7032D() ? false : true;
                    
                }
                catch (Exception ex)
                {
                    // An exception from the extension checks is logged, and then the method also
                    // returns Binding.DoNothing.
                    DebugLog.WriteToLog(Paths.Current.Logs, ex);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }

            return Binding.DoNothing;
        }

        /// <summary>
        /// Converting back throws, so only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException();}
    }
}
