/*
 * Gathers the sub view models that the main display binds to and derives heating and cooling flags
 * for five zones from them. The runtime constructor stores its arguments. Initialize then wraps
 * the configuration in a ConfigurationSub, takes four diagnostics view models from the master, and
 * creates the rest. It also sets step-status column 2 from the E7200 value and subscribes to
 * temperature, fan and configuration changes. Those handlers re-raise the derived flags and keep
 * column 2 in step with the configuration. In test mode, three loops run valve-position tests on
 * the voltage sensors every three seconds. Dispose unsubscribes the handlers and disposes the
 * children.
 */
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.ViewModels;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Diagnostics.ViewModels;
using BelraRa.Modules.Diagnostics.ViewModels.E7200;
using BelraRa.Modules.Diagnostics.ViewModels.E7650;
using BelraRa.Modules.FlowRate.ViewModels;
using BelraRa.Modules.ReservoirData;
using BelraRa.Properties;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Belrador.Common.Modules.ApplicationStatus.ViewModels;
using Belrador.Common.Modules.StepStatus.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Diagnostics.ViewModels.E7032D;
using BelraRa.Modules.Configuration.Models;

namespace BelraRa.Modules.Display.ViewModels
{
    public class DisplayViewModel : BelradorViewModelBase, IDisposable
    {
        private readonly Instrument _Instrument;
        private readonly MasterDiagnosticsViewModel _MasterDiagnosticsViewModel;

        #region Constructors

        /// <summary>
        /// Placeholder children are created only when IsDesignTime is set; otherwise this
        /// constructor creates nothing.
        /// </summary>
        public DisplayViewModel()
          : base(null)
        {
            if (IsDesignTime)
                InitializeForDesignTime();
        }

        internal DisplayViewModel(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration, MasterDiagnosticsViewModel masterDiagnostics)
          : base(eventAggregator)
        {
            // In the designer this constructor stops before storing anything, so every property
            // stays null.
            if (IsDesignTime)
                return;

            _Instrument = instrument;
            _MasterDiagnosticsViewModel = masterDiagnostics;

            // Initialize must run before the test loops start, because the loops call Voltages,
            // which Initialize creates.
            Initialize(configuration);

            if (Settings.Default.IsTestMode)
            {
                // Each loop starts on the thread pool, not on the thread that built this view
                // model.
                Task.Run(() => RunLoopValvePositionTest());
                Task.Run(() => RunTrapValvePositionTest());
                Task.Run(() => RunStreamSelectValvePositionTest());
            }
        }

        #endregion Constructors

        #region Properties

        public ConfigurationSub Configuration { get; private set; }
        public E7200DiagnosticsViewModel E7200DiagnosticsViewModel { get; private set; }
        public E7032DDiagnosticsViewModel E7032DDiagnosticsViewModel { get; private set; }
        public E7650DiagnosticsViewModel E7650DiagnosticsViewModel { get; private set; }
        public E7016DiagnosticsViewModel E7016DiagnosticsViewModel { get; private set; }
        public ErrorViewModel ErrorViewModel { get; private set; }
        public FlowRateDisplayViewModel FlowRateDisplayViewModel { get; private set; }
        public FlowRateViewModel FlowRateViewModel { get; private set; }
        public GCReadyViewModel GCReady { get; private set; }
        public Belrador.Common.Modules.ApplicationStatus.ViewModels.IsBusyViewModel IsBusyViewModel { get; private set; }
        public LinkActiveViewModel LinkActiveLEDViewModel { get; private set; }
        public PressureSensorsViewModel PressureSensors { get; private set; }
        public StepStatusViewModel StepStatusViewModel { get; private set; }
        public TemperaturesSafetyViewModel TemperaturesSafety { get; private set; }
        public TemperatureZonesViewModel Temperatures { get; private set; }
        public ValvesViewModel Valves { get; private set; }
        public FansViewModel Fans { get; private set; }
        public VoltageSensorsViewModel Voltages { get; private set; }

        public ReservoirDataViewModel ReservoirDataViewModel { get; private set; }

        /// <summary>
        /// Cooling flags mirror a fan's on/off state. Heating flags are true when the zone's
        /// HeaterPower is above zero: 0 gives false, 15 gives true. Because these flags are
        /// computed on read, the handlers below must raise their change notifications.
        /// </summary>
        public bool IsTrap1Cooling => Fans.Fan1;
        public bool IsTrap1Heating => Temperatures.Trap1.HeaterPower > 0;
        public bool IsC2TrapCooling => Fans.C2TrapFan;
        public bool IsC2TrapHeating => Temperatures.C2Trap.HeaterPower > 0;
        public bool IsTrap2Cooling => Fans.Fan2;
        public bool IsTrap2Heating => Temperatures.Trap2.HeaterPower > 0;
        public bool IsWaterTrapCooling => Fans.WaterTrapFan;
        public bool IsWaterTrapHeating => Temperatures.WaterTrap.HeaterPower > 0;
        public bool IsC2FCooling => Fans.C2FFan;
        public bool IsC2FHeating => Temperatures.C2F.HeaterPower > 0;

        #endregion Properties

        #region Methods

        /// <summary>
        /// Runs one loop-valve test and then queues its next run after a 3-second delay through
        /// ContinueWith. Each pass starts a new continuation instead of recursing on the stack, so
        /// the chain does not grow the call stack.
        /// </summary>
        private void RunLoopValvePositionTest()
        {
            Voltages.TestLoopValvePositions();

            Task.Delay(TimeSpan.FromSeconds(3)).ContinueWith(_ => RunLoopValvePositionTest());
        }

        /// <summary>
        /// Uses the same self-rescheduling 3-second pattern as RunLoopValvePositionTest, for the
        /// stream-select positions.
        /// </summary>
        private void RunStreamSelectValvePositionTest()
        {
            Voltages.TestStreamSelectPositions();

            Task.Delay(TimeSpan.FromSeconds(3)).ContinueWith(_ => RunStreamSelectValvePositionTest());
        }

        /// <summary>
        /// Uses the same self-rescheduling 3-second pattern, for the trap-valve positions.
        /// </summary>
        private void RunTrapValvePositionTest()
        {
            Voltages.TestTrapValvePositions();

            Task.Delay(TimeSpan.FromSeconds(3)).ContinueWith(_ => RunTrapValvePositionTest());
        }

        private void Initialize(IConfigurationModel configuration)
        {
            // The configuration is wrapped in a new ConfigurationSub held by this instance. Fans
            // receives that wrapper, and its E7200Value drives column 2 of the step status.
            Configuration = new ConfigurationSub(EventAggregator, configuration);

            // These four are read from the master diagnostics instead of being created, so they
            // are the same instances the master exposes.
            E7032DDiagnosticsViewModel = _MasterDiagnosticsViewModel.E7032DDiagnostics;
            E7200DiagnosticsViewModel = _MasterDiagnosticsViewModel.E7200Diagnostics;
            E7650DiagnosticsViewModel = _MasterDiagnosticsViewModel.E7650Diagnostics;
            E7016DiagnosticsViewModel = _MasterDiagnosticsViewModel.E7016Diagnostics;

            ErrorViewModel = new ErrorViewModel(EventAggregator);
            FlowRateDisplayViewModel = new FlowRateDisplayViewModel(EventAggregator);
            FlowRateViewModel = new FlowRateViewModel(EventAggregator);
            Valves = new ValvesViewModel(EventAggregator);
            Fans = new FansViewModel(EventAggregator, Configuration);
            PressureSensors = new PressureSensorsViewModel(EventAggregator);
            Temperatures = new TemperatureZonesViewModel(EventAggregator);
            TemperaturesSafety = new TemperaturesSafetyViewModel(EventAggregator);
            Voltages = new VoltageSensorsViewModel(EventAggregator);
            GCReady = new GCReadyViewModel(EventAggregator);
            StepStatusViewModel = new StepStatusViewModel(EventAggregator);
            ReservoirDataViewModel = new ReservoirDataViewModel(EventAggregator);

            // This sets only the initial state: column 2 is enabled when Is7200CtsC2orC117 holds.
            // Configuration_PropertyChanged handles later switches in both directions.
            if (Configuration.E7200Value.Is7200CtsC2orC117())
                StepStatusViewModel.EnableColumn2();

            IsBusyViewModel = new Belrador.Common.Modules.ApplicationStatus.ViewModels.IsBusyViewModel(EventAggregator);
            LinkActiveLEDViewModel = new LinkActiveViewModel(EventAggregator);

            // Subscribing comes last because the handlers attach to Temperatures, Fans and
            // Configuration, which must already exist.
            SubscribeToEvents();
        }

        private void InitializeForDesignTime()
        {
            // Uses the parameterless constructors, so the designer needs no event aggregator.
            Configuration = new ConfigurationSub();

            E7016DiagnosticsViewModel = new E7016DiagnosticsViewModel();
            E7200DiagnosticsViewModel = new E7200DiagnosticsViewModel();
            E7650DiagnosticsViewModel = new E7650DiagnosticsViewModel();
            E7032DDiagnosticsViewModel = new E7032DDiagnosticsViewModel();

            FlowRateDisplayViewModel = new FlowRateDisplayViewModel();
            FlowRateViewModel = new FlowRateViewModel();
            Valves = new ValvesViewModel();
            PressureSensors = new PressureSensorsViewModel();
            Temperatures = new TemperatureZonesViewModel();
            TemperaturesSafety = new TemperaturesSafetyViewModel();
            Voltages = new VoltageSensorsViewModel();
            GCReady = new GCReadyViewModel();
            StepStatusViewModel = new StepStatusViewModel();
            IsBusyViewModel = new Belrador.Common.Modules.ApplicationStatus.ViewModels.IsBusyViewModel();
            LinkActiveLEDViewModel = new LinkActiveViewModel();
            Fans = new FansViewModel();
            ReservoirDataViewModel = new ReservoirDataViewModel();
        }

        private void SubscribeToEvents()
        {
            Temperatures.Trap1.PropertyChanged += Trap1_PropertyChanged;
            Temperatures.Trap2.PropertyChanged += Trap2_PropertyChanged;
            Temperatures.C2Trap.PropertyChanged += C2Trap_PropertyChanged;
            Temperatures.C2F.PropertyChanged += C2F_PropertyChanged;
            Temperatures.WaterTrap.PropertyChanged += WaterTrap_PropertyChanged;
            Fans.PropertyChanged += Fans_PropertyChanged;
            Configuration.PropertyChanged += Configuration_PropertyChanged;
        }

        /// <summary>
        /// Maps each fan property to the cooling flag computed from it, so views bound to those
        /// flags refresh when a fan changes. Any other fan property raises nothing.
        /// </summary>
        private void Fans_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FansViewModel.C2TrapFan))
                RaisePropertyChanged(nameof(IsC2TrapCooling));
            else if (e.PropertyName == nameof(FansViewModel.C2FFan))
                RaisePropertyChanged(nameof(IsC2FCooling));
            else if (e.PropertyName == nameof(FansViewModel.WaterTrapFan))
                RaisePropertyChanged(nameof(IsWaterTrapCooling));
            else if (e.PropertyName == nameof(FansViewModel.Fan1))
                RaisePropertyChanged(nameof(IsTrap1Cooling));
            else if (e.PropertyName == nameof(FansViewModel.Fan2))
                RaisePropertyChanged(nameof(IsTrap2Cooling));
        }

        private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to E7200Value and toggles column 2 in both directions, whereas
            // Initialize only enables it.
            if (e.PropertyName == nameof(Configuration.E7200Value))
            {
                if (Configuration.E7200Value.Is7200CtsC2orC117())
                    StepStatusViewModel.EnableColumn2();
                else
                    StepStatusViewModel.DisableColumn2();
            }
        }

        /// <summary>
        /// Removes exactly the handlers that SubscribeToEvents added, from the same objects. Keep
        /// the two lists matching when adding a zone.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            Temperatures.Trap1.PropertyChanged -= Trap1_PropertyChanged;
            Temperatures.Trap2.PropertyChanged -= Trap2_PropertyChanged;
            Temperatures.C2Trap.PropertyChanged -= C2Trap_PropertyChanged;
            Temperatures.C2F.PropertyChanged -= C2F_PropertyChanged;
            Temperatures.WaterTrap.PropertyChanged -= WaterTrap_PropertyChanged;
            Fans.PropertyChanged -= Fans_PropertyChanged;
            Configuration.PropertyChanged -= Configuration_PropertyChanged;
        }

        private void WaterTrap_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // nameof on Temperatures.WaterTrap.HeaterPower yields only "HeaterPower", so this
            // matches that property name as raised by the WaterTrap object.
            if (e.PropertyName == nameof(Temperatures.WaterTrap.HeaterPower))
                RaisePropertyChanged(nameof(IsWaterTrapHeating));
        }

        private void C2F_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Temperatures.C2F.HeaterPower))
                RaisePropertyChanged(nameof(IsC2FHeating));
        }

        private void C2Trap_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Temperatures.C2Trap.HeaterPower))
                RaisePropertyChanged(nameof(IsC2TrapHeating));
        }

        private void Trap1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Temperatures.Trap1.HeaterPower))
                RaisePropertyChanged(nameof(IsTrap1Heating));
        }

        private void Trap2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Temperatures.Trap2.HeaterPower))
                RaisePropertyChanged(nameof(IsTrap2Heating));
        }

        #endregion Methods

        #region Disposing

        private bool _Disposed;

        /// <summary>
        /// The finalizer passes false, so it only marks the object disposed and touches no other
        /// managed objects.
        /// </summary>
        ~DisplayViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Public and virtual so that a derived class can extend disposal; once _Disposed is set,
        /// any further call returns at once.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;
            if (disposing)
            {
                // Handlers are removed first, while Temperatures, Fans and Configuration are not
                // yet disposed.
                UnsubscribeFromEvents();

                // The master diagnostics is disposed here, along with the four diagnostics view
                // models that Initialize took from it.
                _MasterDiagnosticsViewModel?.Dispose();
                E7016DiagnosticsViewModel?.Dispose();
                E7200DiagnosticsViewModel?.Dispose();
                E7032DDiagnosticsViewModel?.Dispose();
                E7650DiagnosticsViewModel?.Dispose();

                ErrorViewModel?.Dispose();
                FlowRateDisplayViewModel?.Dispose();
                Valves?.Dispose();
                PressureSensors?.Dispose();
                Temperatures?.Dispose();
                TemperaturesSafety?.Dispose();
                Voltages?.Dispose();
                GCReady?.Dispose();
                StepStatusViewModel?.Dispose();
                IsBusyViewModel?.Dispose();
                Fans?.Dispose();
                ReservoirDataViewModel?.Dispose();
            }
            _Disposed = true;
        }

        #endregion Disposing
    }
}
