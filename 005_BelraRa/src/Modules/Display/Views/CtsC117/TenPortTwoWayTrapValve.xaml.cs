/*
 * User control for a trap valve that exposes three bindable dependency properties: the selected
 * trap position, a position label and a trap voltage, which its XAML can display. The control
 * holds no logic beyond registering these properties.
 */
using System.Windows;
using System.Windows.Controls;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Display.Views.CtsC117
{
    /// <summary>
    /// Interaction logic for TenPortTwoWayTrapValve.xaml
    /// </summary>
    public partial class TenPortTwoWayTrapValve : UserControl
    {

        /// <summary>
        /// Defaults to TrapValvePositions.Unknown until a binding or setter supplies a value.
        /// </summary>
        public  static readonly DependencyProperty TrapSelectPositionProperty =
            DependencyProperty.Register("TrapSelectPosition",
                typeof(TrapValvePositions),
                typeof(TenPortTwoWayTrapValve),
                new PropertyMetadata(TrapValvePositions.Unknown));

        /// <summary>
        /// Defaults to the text "Unknown", matching the default position.
        /// </summary>
        public static readonly DependencyProperty TrapValvePositionNameProperty =
            DependencyProperty.Register("TrapValvePositionName",
                typeof(string),
                typeof(TenPortTwoWayTrapValve),
                new PropertyMetadata("Unknown"));

        /// <summary>
        /// Defaults to 0.0 volts.
        /// </summary>
        public static readonly DependencyProperty TrapVoltageProperty =
            DependencyProperty.Register("TrapVoltage",
                typeof(double),
                typeof(TenPortTwoWayTrapValve),
                new PropertyMetadata(0.0));

        public TenPortTwoWayTrapValve()
        {
            InitializeComponent();
  
        }


        /// <summary>
        /// WPF bindings call SetValue directly and bypass these CLR wrappers, so code added to a
        /// setter would not run for bound updates.
        /// </summary>
        public TrapValvePositions TrapSelectPosition
        {
            get => (TrapValvePositions)GetValue(TrapSelectPositionProperty);
            set => SetValue(TrapSelectPositionProperty, value);
        }

        public string TrapValvePositionName
        {
            get => (string)GetValue(TrapValvePositionNameProperty);
            set => SetValue(TrapValvePositionNameProperty, value);
        }

        public double TrapVoltage
        {
            get => (double)GetValue(TrapVoltageProperty);
            set => SetValue(TrapVoltageProperty, value);
        }
    }
}
