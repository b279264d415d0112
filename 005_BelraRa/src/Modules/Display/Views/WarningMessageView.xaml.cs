/*
 * Holds warning text for a user control as a bindable dependency property; with no value set it
 * falls back to a generic sample message.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views
{
    public partial class WarningMessageView : UserControl
    {
        public static readonly DependencyProperty WarningTextProperty = DependencyProperty.Register(
            nameof(WarningText), typeof(string), typeof(WarningMessageView),
            new PropertyMetadata("This is a warning message."));

        /// <summary>
        /// Reads and writes go straight to the dependency property, so bound updates and direct
        /// assignments share one value.
        /// </summary>
        public string WarningText
        {
            get { return (string)GetValue(WarningTextProperty); }
            set { SetValue(WarningTextProperty, value); }
        }

        public WarningMessageView()
        {
            InitializeComponent();
        }
    }
}
