/*
 * Code-behind for a voltage reference view. After loading the XAML, it fills the VoltRef items
 * control with a fixed sixteen-row table of position and voltage strings.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BelraRa.Modules.Diagnostics.Views {
    /// <summary>
    /// Interaction logic for E7016DVoltageReference.xaml
    /// </summary>
    public partial class E7016DVoltageReference : UserControl {

        public E7016DVoltageReference() {
            InitializeComponent();
            // Rows come from literals, not from any instrument. Positions run 1 to 16, and
            // voltages fall from 4.84 to 0.16 in steps of about 0.31.
            var data = new List<Data>();
            data.Add(new Data() { Position = "1", Voltage = "4.84" });
            data.Add(new Data() { Position = "2", Voltage = "4.53" });
            data.Add(new Data() { Position = "3", Voltage = "4.22" });
            data.Add(new Data() { Position = "4", Voltage = "3.90" });
            data.Add(new Data() { Position = "5", Voltage = "3.59" });
            data.Add(new Data() { Position = "6", Voltage = "3.28" });
            data.Add(new Data() { Position = "7", Voltage = "2.97" });
            data.Add(new Data() { Position = "8", Voltage = "2.66" });
            data.Add(new Data() { Position = "9", Voltage = "2.34" });
            data.Add(new Data() { Position = "10", Voltage = "2.03" });
            data.Add(new Data() { Position = "11", Voltage = "1.72" });
            data.Add(new Data() { Position = "12", Voltage = "1.41" });
            data.Add(new Data() { Position = "13", Voltage = "1.10" });
            data.Add(new Data() { Position = "14", Voltage = "0.78" });
            data.Add(new Data() { Position = "15", Voltage = "0.47" });
            data.Add(new Data() { Position = "16", Voltage = "0.16" });
            // This must follow InitializeComponent, which creates the named VoltRef element;
            // before that call the field is still null.
            VoltRef.ItemsSource = data;
        }
    }

    /// <summary>
    /// Row type for the table. Both members are strings, so a text sort would put "10" before "2".
    /// </summary>
    public class Data {
        public string Position { get; set; }
        public string Voltage { get; set; }
    }
}
