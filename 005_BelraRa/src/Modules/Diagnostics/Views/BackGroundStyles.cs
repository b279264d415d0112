/*
 * Supplies a StyleSelector that currently hands back DefaultStyle for every item. The other styles
 * are settable properties, typically filled from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views
{
    public class BackGroundStyles : StyleSelector
    {
        /// <summary>
        /// Ignores item and container entirely, returning DefaultStyle, or null if it was never
        /// set.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            return DefaultStyle;
        }


        public Style FailStyle
        {
            get;
            set;
        }

        public Style PassStyle
        {
            get;
            set;
        }

        public Style WarningStyle
        {
            get;
            set;
        }

        public Style DefaultStyle
        {
            get;
            set;
        }

    }
}
