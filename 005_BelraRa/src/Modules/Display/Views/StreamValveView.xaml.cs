/*
 * Publishes a stream valve's selected position and voltage as bindable dependency properties and
 * loads the control's markup on construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Display.Views
{
    public partial class StreamValveView : UserControl
    {
        /// <summary>
        /// Unlike the loop and trap views, the selected position here is a plain string rather than
        /// an enum, and it defaults to 1.5 as text; StreamVoltage defaults to 0.0.
        /// </summary>
        public static readonly DependencyProperty StreamSelectPositionProperty = DependencyProperty.Register(
            nameof(StreamSelectPosition), typeof(string), typeof(StreamValveView), new PropertyMetadata("1.5"));

        public static readonly DependencyProperty StreamVoltageProperty = DependencyProperty.Register(
            nameof(StreamVoltage), typeof(double), typeof(StreamValveView), new PropertyMetadata(default(double)));
       
        public string StreamSelectPosition
        {
            get => (string)GetValue(StreamSelectPositionProperty);
            set => SetValue(StreamSelectPositionProperty, value);
        }        
        
        public double StreamVoltage
        {
            get => (double)GetValue(StreamVoltageProperty);
            set => SetValue(StreamVoltageProperty, value);
        }       
        
        public StreamValveView()
        {
            InitializeComponent();
        }
    }
}
