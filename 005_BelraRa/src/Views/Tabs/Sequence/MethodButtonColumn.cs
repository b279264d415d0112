/*
 * Grid column whose cells each show a "..." button; an existing button in the cell is reused, and
 * its CommandParameter is pointed at the row's data item.
 */
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace BelraRa.Views.Tabs.Sequence
{
    public class MethodButtonColumn : GridViewColumn
    {
        #region Public Methods

        public override FrameworkElement CreateCellElement(GridViewCell cell, object dataItem)
        {          
            // Recycled cells already hold a button, so the click handler is attached only when a
            // new button is made, which avoids duplicate subscriptions.
            var button = cell.Content as RadButton;
            if (button == null)
            {
                button = new RadButton();
                button.Content = "...";
                button.Click += button_Click;
            }
            button.CommandParameter = dataItem;
            return button;
        }

        void button_Click(object sender, RoutedEventArgs e)
        {
            object dataItem = ((RadButton)sender).CommandParameter;
        }

        #endregion Public Methods
    }
}
