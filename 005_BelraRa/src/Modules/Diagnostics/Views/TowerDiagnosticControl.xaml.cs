/*
 * Declares a reusable tower diagnostics user control whose whole public surface is WPF dependency
 * properties, so a hosting view can bind into it. Each public property is a thin CLR wrapper over
 * GetValue and SetValue on a static DependencyProperty registered further down, and each wrapper
 * and its registration must agree on name and type. There are three groups: BelradorCommand slots
 * for position moves, manual positive and negative control, valve actions and four TC tests; bool
 * flags for tower kind and visibility; and strings for position, voltage, description and two
 * temperatures. The control keeps no other state and runs no logic beyond loading its XAML.
 */
using Belrador.Logging;
using Belrador.MVVM.Commands;
using BelraRa.Views;
using System.Windows;
using System.Windows.Controls;

namespace BelraRa.Modules.Diagnostics.Views {
    /// <summary>
    /// Interaction logic for TowerDiagnosticControl.xaml
    /// </summary>
    public partial class TowerDiagnosticControl : UserControl {
        /// <summary>
        /// Null is the only constant a class type like BelradorCommand can take. Any command the
        /// host leaves unbound stays null.
        /// </summary>
        private const BelradorCommand DEFAULT_COMMAND = null;
        /// <summary>
        /// Position returns this until something sets or binds it. Because Position is a string,
        /// the default is held as the text "0", not as a number.
        /// </summary>
        private const string DEFAULT_POSITION = "0";
        /// <summary>
        /// Default text for Voltage. It is also a string, so "0.0" is kept exactly as written
        /// rather than as a formatted number.
        /// </summary>
        private const string DEFAULT_VOLTAGE = "0.0";

        /// <summary>
        /// Only loads the XAML. Every property starts from the default in its registration
        /// metadata, so nothing else needs setting here.
        /// </summary>
        public TowerDiagnosticControl() {
            InitializeComponent();
        }
        /// <summary>
        /// Each wrapper must do nothing but call GetValue or SetValue. Bindings and styles write
        /// the dependency property directly and skip the CLR setter, so any extra logic here would
        /// not always run.
        /// </summary>
        public BelradorCommand GoToPositionCommand {
            // The cast succeeds on an unset property because the registered default is null.
            // Callers still get null whenever the host binds nothing.
            get { return (BelradorCommand)GetValue(GoToPositionCommandProperty); }
            set { SetValue(GoToPositionCommandProperty, value); }
        }
        public BelradorCommand Toggle7032LValveCommand {
            get { return (BelradorCommand)GetValue(Toggle7032LValveCommandProperty); }
            set { SetValue(Toggle7032LValveCommandProperty, value); }
        }
        /// <summary>
        /// Unboxing to bool is safe because the property is registered as bool with a default of
        /// false, so GetValue never returns null here.
        /// </summary>
        public bool IsTower7016D {
            get { return (bool)GetValue(IsTower7016DProperty); }
            set { SetValue(IsTower7016DProperty, value); }
        }
        public bool IsTower7032 {
            get { return (bool)GetValue(IsTower7032Property); }
            set { SetValue(IsTower7032Property, value); }
        }
        public bool IsTower7032L {
            get { return (bool)GetValue(IsTower7032LProperty); }
            set { SetValue(IsTower7032LProperty, value); }
        }
        public bool IsTowerVisible {
            get { return (bool)GetValue(IsTowerVisibleProperty); }
            set { SetValue(IsTowerVisibleProperty, value); }
        }
        public BelradorCommand ManualTowerControlNegativeCommand {
            get { return (BelradorCommand)GetValue(ManualTowerControlNegativeCommandProperty); }
            set { SetValue(ManualTowerControlNegativeCommandProperty, value); }
        }
        public BelradorCommand Set7032TwoPositionValveCommand {
            get { return (BelradorCommand)GetValue(Set7032TwoPositionValveCommandProperty); }
            set { SetValue(Set7032TwoPositionValveCommandProperty, value); }
        }
        public BelradorCommand ManualTowerControlPositiveCommand {
            get { return (BelradorCommand)GetValue(ManualTowerControlPositiveCommandProperty); }
            set { SetValue(ManualTowerControlPositiveCommandProperty, value); }
        }
        /// <summary>
        /// Position and the other string properties only carry text; this control does no parsing
        /// or checking of them.
        /// </summary>
        public string Position {
            get { return (string)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }
        public BelradorCommand TC1TestCommand {
            get { return (BelradorCommand)GetValue(TC1TestCommandProperty); }
            set { SetValue(TC1TestCommandProperty, value); }
        }
        public BelradorCommand TC2TestCommand {
            get { return (BelradorCommand)GetValue(TC2TestCommandProperty); }
            set { SetValue(TC2TestCommandProperty, value); }
        }
        public BelradorCommand TC3TestCommand {
            get { return (BelradorCommand)GetValue(TC3TestCommandProperty); }
            set { SetValue(TC3TestCommandProperty, value); }
        }
        public BelradorCommand TC4TestCommand {
            get { return (BelradorCommand)GetValue(TC4TestCommandProperty); }
            set { SetValue(TC4TestCommandProperty, value); }
        }
        public string TowerCommandParameter {
            get { return (string)GetValue(TowerCommandParameterProperty); }
            set { SetValue(TowerCommandParameterProperty, value); }
        }
        public string Voltage {
            get { return (string)GetValue(VoltageProperty); }
            set { SetValue(VoltageProperty, value); }
        }




        /// <summary>
        /// The first argument must match the wrapper's name exactly, because XAML and bindings find
        /// the property by that string. Registering the same name twice for this owner throws when
        /// the type is first initialized.
        /// </summary>
        public static readonly DependencyProperty GoToPositionCommandProperty = DependencyProperty.Register("GoToPositionCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        /// <summary>
        /// The four flags default to false, so no tower kind is marked and IsTowerVisible reads
        /// false until the host sets them.
        /// </summary>
        public static readonly DependencyProperty IsTower7016DProperty = DependencyProperty.Register("IsTower7016D", typeof(bool), typeof(TowerDiagnosticControl), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsTower7032Property = DependencyProperty.Register("IsTower7032", typeof(bool), typeof(TowerDiagnosticControl), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsTower7032LProperty = DependencyProperty.Register("IsTower7032L", typeof(bool), typeof(TowerDiagnosticControl), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsTowerVisibleProperty = DependencyProperty.Register("IsTowerVisible", typeof(bool), typeof(TowerDiagnosticControl), new UIPropertyMetadata(false));
        public static readonly DependencyProperty ManualTowerControlNegativeCommandProperty = DependencyProperty.Register("ManualTowerControlNegativeCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty ManualTowerControlPositiveCommandProperty = DependencyProperty.Register("ManualTowerControlPositiveCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty Set7032TwoPositionValveCommandProperty = DependencyProperty.Register("Set7032TwoPositionValveCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty Toggle7032LValveCommandProperty = DependencyProperty.Register("Toggle7032LValveCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        /// <summary>
        /// Unlike the command and flag registrations, Position and Voltage get non-empty text
        /// defaults, while TowerCommandParameter, Description and the temperatures default to null.
        /// </summary>
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_POSITION));
        public static readonly DependencyProperty TC1TestCommandProperty = DependencyProperty.Register("TC1TestCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty TC2TestCommandProperty = DependencyProperty.Register("TC2TestCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty TC3TestCommandProperty = DependencyProperty.Register("TC3TestCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        public static readonly DependencyProperty TC4TestCommandProperty = DependencyProperty.Register("TC4TestCommand", typeof(BelradorCommand), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_COMMAND));
        /// <summary>
        /// The default is null rather than text, so any read before the host binds this property
        /// returns null.
        /// </summary>
        public static readonly DependencyProperty TowerCommandParameterProperty = DependencyProperty.Register("TowerCommandParameter", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty VoltageProperty = DependencyProperty.Register("Voltage", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(DEFAULT_VOLTAGE));
        /// <summary>
        /// This is declared beside its wrapper rather than in the block above. Static fields
        /// initialize in text order, but each registration stands alone, so the placement changes
        /// nothing.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(null));
        public string Description {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }
        /// <summary>
        /// RotaryTemp and TransferLineTemp are plain strings that default to null; any units or
        /// formatting come from whatever sets them.
        /// </summary>
        public static readonly DependencyProperty RotaryTempProperty = DependencyProperty.Register("RotaryTemp", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(null));

        public string RotaryTemp {
            get { return (string)GetValue(RotaryTempProperty); }
            set { SetValue(RotaryTempProperty, value); }
        }
        public static readonly DependencyProperty TransferLineTempProperty = DependencyProperty.Register("TransferLineTemp", typeof(string), typeof(TowerDiagnosticControl), new UIPropertyMetadata(null));

        public string TransferLineTemp {
            get { return (string)GetValue(TransferLineTempProperty); }
            set { SetValue(TransferLineTempProperty, value); }
        }


    }
}
