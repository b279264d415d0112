/*
 * Holds a loop valve's selected position, position name, installed flag and voltage as dependency
 * properties so they can be targets of XAML data binding, and loads the control's markup in its
 * constructor. The static registrations exist before any instance is built, and each wrapper
 * property reads or writes its value through the matching registration.
 */
using System.Windows;
using System.Windows.Controls;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.Display.Views
{
    public partial class LoopValveView : UserControl
    {
        /// <summary>
        /// Defaults to Off, unlike LoopValveNoLoopView, which starts at Unknown.
        /// </summary>
        public static readonly DependencyProperty LoopSelectPositionProperty = DependencyProperty.Register(
            nameof(LoopSelectPosition), typeof(LoopValvePositions), typeof(LoopValveView), new PropertyMetadata(LoopValvePositions.Off));

        /// <summary>
        /// The name is held apart from LoopSelectPosition, so nothing here keeps the two in step;
        /// setting one leaves the other unchanged.
        /// </summary>
        public static readonly DependencyProperty LoopValvePositionNameProperty = DependencyProperty.Register(
            nameof(LoopValvePositionName), typeof(string), typeof(LoopValveView), new PropertyMetadata("Unknown"));

        public static readonly DependencyProperty IsLoopValveInstalledProperty = DependencyProperty.Register(
            nameof(IsLoopValveInstalled), typeof(bool), typeof(LoopValveView), new PropertyMetadata(true));

        /// <summary>
        /// Starts at 0.0 until a value is set.
        /// </summary>
        public static readonly DependencyProperty LoopVoltageProperty = DependencyProperty.Register(
            nameof(LoopVoltage), typeof(double), typeof(LoopValveView), new PropertyMetadata(default(double)));

        /// <summary>
        /// The cast back from object holds because the registration only accepts LoopValvePositions
        /// values.
        /// </summary>
        public LoopValvePositions LoopSelectPosition
        {
            get => (LoopValvePositions)GetValue(LoopSelectPositionProperty);
            set => SetValue(LoopSelectPositionProperty, value);
        }

        public string LoopValvePositionName
        {
            get => (string)GetValue(LoopValvePositionNameProperty);
            set => SetValue(LoopValvePositionNameProperty, value);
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

        public LoopValveView()
        {
            InitializeComponent();
        }
    }
}
