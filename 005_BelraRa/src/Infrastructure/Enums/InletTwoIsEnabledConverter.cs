/*
 * A WPF multi-value converter that combines two InletTypes bindings into one bool. It returns
 * false when the first reports IsRealTime or the second reports Is7032 or Is7032D, and true
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Belrador.Logging;
using BelraRa.Infrastructure.Directories;

namespace BelraRa.Infrastructure.Enums
{
    public class InletTwoIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            InletTypes towerTwo;

            // values[0] is read before the try block, so the array needs at least one element. If
            // the first value is null or not an InletTypes, the second is never examined and the
            // result is true.
            if (values[0] is InletTypes)
            {
                var towerOne = (InletTypes)values[0];

                try
                {
                    if (Extensions.InletTypesExtensions.IsRealTime(towerOne))
                        return false;

                    // With a one-element array, reading values[1] throws inside the try. Unlike
                    // the single-value converters, the logged failure falls through to true rather
                    // than Binding.DoNothing.
                    if (values[1] is InletTypes)
                    {
                        towerTwo = (InletTypes)values[1];
                        if (Extensions.InletTypesExtensions.Is7032(towerTwo) || Extensions.InletTypesExtensions.Is7032D(towerTwo))
                            return false;
                    }
                }
                catch (Exception ex)
                {
                    DebugLog.WriteToLog(Paths.Current.Logs, ex);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) { throw new NotSupportedException();}
    }
}
