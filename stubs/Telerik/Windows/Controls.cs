// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls), which no registry here serves: the
// confirm dialog and the button the program uses, as plain WPF types. The confirm dialog asks
// through a WPF message box.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Data")]
[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]

namespace Telerik.Windows.Controls
{
    /// <summary>A window with the predefined confirm dialog.</summary>
    public class RadWindow : Window
    {
        /// <summary>
        /// Asks the question modally and returns once it is answered; the Closed callback gets
        /// true for OK and false for Cancel. A message box has fixed button captions, so
        /// OkButtonContent and CancelButtonContent are not shown.
        /// </summary>
        public static void Confirm(DialogParameters dialogParameters)
        {
            MessageBoxResult result = MessageBox.Show(Convert.ToString(dialogParameters.Content),
                Convert.ToString(dialogParameters.Header), MessageBoxButton.OKCancel, MessageBoxImage.Question);
            dialogParameters.Closed?.Invoke(null, new WindowClosedEventArgs { DialogResult = result == MessageBoxResult.OK });
        }
    }

    /// <summary>What a predefined dialog shows and whom it tells of the answer.</summary>
    public class DialogParameters
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public object OkButtonContent { get; set; }

        public object CancelButtonContent { get; set; }

        public EventHandler<WindowClosedEventArgs> Closed { get; set; }
    }

    /// <summary>The answer of a closed dialog: true for OK, false for Cancel.</summary>
    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; internal set; }
    }

    public class RadButton : Button
    {
    }
}
