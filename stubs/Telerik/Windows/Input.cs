// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.Input), which no registry here serves:
// the numeric input the views declare, as a plain WPF text box whose Value is the number typed.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadMaskedNumericInput : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double?), typeof(RadMaskedNumericInput));

        /// <summary>The number typed, or null while the text is no number.</summary>
        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            Value = double.TryParse(Text, out double value) ? value : (double?)null;
        }
    }
}
