/*
 * Exposes a trap valve's selected position, position name and voltage as dependency properties so
 * they can be set through data binding, and loads the control's markup in the constructor. It
 * follows the same pattern as the loop valve views but has no installed flag. Each wrapper only
 * forwards to GetValue or SetValue, because bindings bypass the wrapper.
 */
using System.Windows;
using System.Windows.Controls;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Display.Views
{
    public partial class TrapValveView : UserControl
    {
        /// <summary>
        /// Starts at Unknown until a value is set.
        /// </summary>
        public static readonly DependencyProperty TrapSelectPositionProperty = DependencyProperty.Register(
            nameof(TrapSelectPosition), typeof(TrapValvePositions), typeof(TrapValveView), new PropertyMetadata(TrapValvePositions.Unknown));

        public static readonly DependencyProperty TrapVoltageProperty = DependencyProperty.Register(
            nameof(TrapVoltage), typeof(double), typeof(TrapValveView), new PropertyMetadata(default(double)));

        /// <summary>
        /// The display name defaults to Unknown on its own; updating TrapSelectPosition does not
        /// change it.
        /// </summary>
        public static readonly DependencyProperty TrapValvePositionNameProperty = DependencyProperty.Register(
            nameof(TrapValvePositionName), typeof(string), typeof(TrapValveView), new PropertyMetadata("Unknown"));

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

        public TrapValveView()
        {
            InitializeComponent();
        }

    }
}
