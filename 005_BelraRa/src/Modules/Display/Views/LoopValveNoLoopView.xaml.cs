/*
 * Exposes a loop valve's selected position, position name, installed flag and voltage as WPF
 * dependency properties, so data binding can set them and receive change notification, and loads
 * the control's markup in the constructor. Each CLR property is a thin wrapper that forwards to
 * GetValue or SetValue on its static registration.
 */
using System.Windows;
using System.Windows.Controls;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Display.Views
{
    public partial class LoopValveNoLoopView : UserControl
    {
        /// <summary>
        /// Reads true until something sets it to false.
        /// </summary>
        public static readonly DependencyProperty IsLoopValveInstalledProperty = DependencyProperty.Register(
            nameof(IsLoopValveInstalled), typeof(bool), typeof(LoopValveNoLoopView), new PropertyMetadata(true));

        public string LoopValvePositionName
        {
            get => (string)GetValue(LoopValvePositionNameProperty);
            set => SetValue(LoopValvePositionNameProperty, value);
        }

        /// <summary>
        /// Bindings write through SetValue directly and skip this wrapper, so any logic added to a
        /// setter here would not run for bound updates.
        /// </summary>
        public LoopValvePositions LoopSelectPosition
        {
            get => (LoopValvePositions)GetValue(LoopSelectPositionProperty);
            set => SetValue(LoopSelectPositionProperty, value);
        }

        public bool IsLoopValveInstalled
        {
            get => (bool)GetValue(IsLoopValveInstalledProperty);
            set => SetValue(IsLoopValveInstalledProperty, value);
        }

        public double LoopVoltage
        {
            get => (double)GetValue(LoopVoltageProperty);
            set => SetValue(LoopVoltageProperty, value);
        }

        /// <summary>
        /// Starts at Unknown here, whereas LoopValveView starts at Off; the position name string
        /// has its own default and is not derived from this enum.
        /// </summary>
        public static readonly DependencyProperty LoopSelectPositionProperty = DependencyProperty.Register(
            nameof(LoopSelectPosition), typeof(LoopValvePositions), typeof(LoopValveNoLoopView), new PropertyMetadata(LoopValvePositions.Unknown));

        public static readonly DependencyProperty LoopVoltageProperty = DependencyProperty.Register(
            nameof(LoopVoltage), typeof(double), typeof(LoopValveNoLoopView), new PropertyMetadata(default(double)));

        /// <summary>
        /// Defaults to the text Unknown until a value is set.
        /// </summary>
        public static readonly DependencyProperty LoopValvePositionNameProperty = DependencyProperty.Register(
            nameof(LoopValvePositionName), typeof(string), typeof(LoopValveNoLoopView), new PropertyMetadata("Unknown"));

        public LoopValveNoLoopView()
        {
            InitializeComponent();
        }
    }
}
