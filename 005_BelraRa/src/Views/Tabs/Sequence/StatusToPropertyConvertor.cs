/*
 * Converts a SequenceStatus into a value for whichever property the binding's ConverterParameter
 * names: a color name for Foreground or Background, or a bool for AllowDrag.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Belrador.Common.Modules.Sequence.Enums;


namespace BelraRa.Views.Tabs.Sequence
{
    public class StatusToPropertyConvertor : IValueConverter
    {
        #region Public Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter throws here, and a value that is not a SequenceStatus throws at the
            // casts below; an unknown property name returns null.
            string strPropertyName = parameter.ToString();

            if (strPropertyName == "Foreground")
            {

                if ((SequenceStatus)value == SequenceStatus.Failed)
                {
                    return "Red";
                }
                else if ((SequenceStatus)value == SequenceStatus.Complete)
                {
                    return "Green";
                }

                // Every status other than Failed or Complete, NotQueued for example, is drawn
                // black.
                return "Black";
            }
            else if (strPropertyName == "Background")
            {
                if ((SequenceStatus)value == SequenceStatus.Failed)
                {
                    return "LightPink";
                }
                else if ((SequenceStatus)value == SequenceStatus.NotQueued)
                {
                    return "WhiteSmoke";
                }
                else if ((SequenceStatus)value == SequenceStatus.Complete)
                {
                    return "LightGreen";
                }

                // Null leaves the background unset for any status other than the three above.
                return null;
            }
            else if (strPropertyName == "AllowDrag")
            {
                if ((SequenceStatus)value == SequenceStatus.NotQueued)
                {
                    return false;

                }
                else if ((SequenceStatus)value == SequenceStatus.Failed)
                {
                    return false;
                }

                // Only NotQueued and Failed rows refuse dragging; every other status allows it.
                return true;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; binding back throws.
            throw new NotSupportedException();
        }

        #endregion Public Methods
    }
}
