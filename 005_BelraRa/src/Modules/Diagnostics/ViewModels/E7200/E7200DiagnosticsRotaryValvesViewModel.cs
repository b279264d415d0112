/*
 * Lets a diagnostics screen drive the 7200's three rotary valves (stream, trap and loop). At
 * runtime, Initialize seeds each target position from the instrument's present state: the stream
 * position comes from the stream encoder voltage, and the loop and trap positions come from the
 * rotary valve controller. It then builds nine commands, all gated by whether the 7200 is
 * communicating. The Negative and Positive commands jog a valve by a fixed step of +6000 or -6000.
 * The Position commands reset the controller, apply the selected target and reset again, sending
 * any exception only to debug output. Some trap and loop option labels are renamed to suit the
 * configured E7200 variant, once at start and again whenever E7200Value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using Belrador.MVVM.Commands;
using Belrador.IMS.Enums;
using Belrador.IMS.RotaryValvePositions;
using Belrador.IMS.RotaryValvePositions.EightPort;
using BelraRa.Data.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Models.Instruments;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Diagnostics.Collections.DropDownOptions;
using Prism.Events;
using System.Diagnostics;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7200
{
    public class E7200DiagnosticsRotaryValvesViewModel
        : DiagnosticsViewModelBase
    {
        #region Fields



        /// <summary>
        /// Set only by the runtime constructor, which rejects null; CanExecute and every command
        /// body read the controller, sensors and communication state through it, so they all assume
        /// the runtime path.
        /// </summary>
        private readonly Instrument _Instrument;
        /// <summary>
        /// Not null-checked; it reaches the screen only through the ConfigurationSub built in
        /// Initialize.
        /// </summary>
        private readonly IConfigurationModel _ConfigurationModel;

        /// <summary>
        /// The three Target fields hold the operator's selection; only the matching Position
        /// command sends them to the hardware.
        /// </summary>
        private IRotaryValvePosition _TargetStreamSelectPosition;
        private TrapValvePositions _TargetTrapSelectPosition;
        private LoopValvePositions _TargetLoopSelectPosition;

        /// <summary>
        /// Starts empty; InitializeStreamSelectValveCollection must fill it before any position
        /// lookup, or GetPosition and GetPositionByEncoderVoltage have nothing to match.
        /// </summary>
        private readonly EightPortPositionCollection _StreamSelectValveCollection = new EightPortPositionCollection();

        #endregion

        #region Constructors

        /// <summary>
        /// Design-time path: fills the option lists and fixed sample targets without touching any
        /// instrument, and builds no commands or configuration subscription.
        /// </summary>
        public E7200DiagnosticsRotaryValvesViewModel()
        {
            InitializeForDesignTime();
            if (IsDesignTime)
            {
            }
        }

        internal E7200DiagnosticsRotaryValvesViewModel(IEventAggregator eventAggregator, Instrument instrument, IConfigurationModel configuration)
            : base(eventAggregator)
        {
            // In the designer nothing is stored and Initialize is skipped, so the fields keep
            // their defaults.
            if (IsDesignTime) return;
            _Instrument = instrument ?? throw new ArgumentNullException("Instrument is null");
            _ConfigurationModel = configuration;
            Initialize();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Wrapper over the injected configuration; it is passed to the Update methods as an
        /// IConfigurationModel, and its PropertyChanged event drives the renaming.
        /// </summary>
        public ConfigurationSub _Configuration { get; private set; }

        public IRotaryValvePosition TargetStreamSelectPosition
        {
            get => _TargetStreamSelectPosition;
            set => SetProperty(ref _TargetStreamSelectPosition, value, "TargetStreamSelectPosition");
        }

        public TrapValvePositions TargetTrapSelectPosition
        {
            get => _TargetTrapSelectPosition;
            set => SetProperty(ref _TargetTrapSelectPosition, value, "TargetTrapSelectPosition");
        }

        public LoopValvePositions TargetLoopSelectPosition
        {
            get => _TargetLoopSelectPosition;
            set => SetProperty(ref _TargetLoopSelectPosition, value, "TargetLoopSelectPosition");
        }

        public BelradorCommand LoopNegativeCommand { get; private set; }

        public BelradorCommand LoopPositionCommand { get; private set; }

        public BelradorCommand LoopPositiveCommand { get; private set; }

        public ObservableCollection<LoopSelectValveOption> LoopSelectValveCollection { get; private set; }



        public BelradorCommand StreamNegativeCommand { get; private set; }

        public BelradorCommand StreamPositionCommand { get; private set; }

        public BelradorCommand StreamPositiveCommand { get; private set; }

        /// <summary>
        /// Read-only view over the eight-port collection, so the list a view binds to is the same
        /// one the target position is resolved against.
        /// </summary>
        public IEnumerable<IRotaryValvePosition> StreamSelectValveCollection => _StreamSelectValveCollection.Positions;

        public BelradorCommand TrapNegativeCommand { get; private set; }

        public BelradorCommand TrapPositionCommand { get; private set; }

        public BelradorCommand TrapPositiveCommand { get; private set; }

        public ObservableCollection<TrapSelectValveOption> TrapSelectValveCollection { get; private set; }


        #endregion

        #region Private Functions

        /// <summary>
        /// Reads the live communication flag on every query, so all nine commands share one enable
        /// rule.
        /// </summary>
        private bool CanExecute(object arg) => _Instrument.Communication.Is7200Communicating;

        /// <summary>
        /// Order matters: the stream collection is filled before the voltage lookup, and both
        /// option lists exist before UpdateTrap/LoopSelectPositionNames search them.
        /// </summary>
        private void Initialize()
        {
            InitializeStreamSelectValveCollection();
            _Configuration = new ConfigurationSub(EventAggregator, _ConfigurationModel);
            LoopSelectValveCollection = LoopSelectValveOptionCollection.GetLoopSelectValveOptionCollection();
            TrapSelectValveCollection = TrapSelectValveOptionCollection.GetTrapSelectValveOptionCollection();
            // Maps the current stream encoder voltage to a port; the result may be the
            // collection's unknown position, which StreamPositionCommandExecute then refuses to
            // send.
            TargetStreamSelectPosition = _StreamSelectValveCollection.GetPositionByEncoderVoltage(_Instrument.VoltageSensors.Stream.Value);
            TargetLoopSelectPosition = _Instrument.Instrument7200.RotaryValveController.LoopValvePosition;
            TargetTrapSelectPosition = _Instrument.Instrument7200.RotaryValveController.TrapValvePosition;

            StreamNegativeCommand = new BelradorCommand(StreamNegativeCommandExecute, CanExecute);
            StreamPositionCommand = new BelradorCommand(StreamPositionCommandExecute, CanExecute);
            StreamPositiveCommand = new BelradorCommand(StreamPositiveCommandExecute, CanExecute);
            TrapNegativeCommand = new BelradorCommand(TrapNegativeCommandExecute, CanExecute);
            TrapPositionCommand = new BelradorCommand(TrapPositionCommandExecute, CanExecute);
            TrapPositiveCommand = new BelradorCommand(TrapPositiveCommandExecute, CanExecute);
            LoopNegativeCommand = new BelradorCommand(LoopNegativeCommandExecute, CanExecute);
            LoopPositionCommand = new BelradorCommand(LoopPositionCommandExecute, CanExecute);
            LoopPositiveCommand = new BelradorCommand(LoopPositiveCommandExecute, CanExecute);
            
            // Subscribe first, then apply the names once, so the labels match the configuration
            // already loaded as well as any later change.
            SubscribeToConfigurationPropertyChanged();
            UpdateTrapSelectPositionNames(_Configuration);
            UpdateLoopSelectPositionNames(_Configuration);
        }

        private void InitializeForDesignTime()
        {
            InitializeStreamSelectValveCollection();

            TargetStreamSelectPosition = _StreamSelectValveCollection.GetPosition(EightPortValvePositions.One);
            TargetLoopSelectPosition = LoopValvePositions.Inline;
            TargetTrapSelectPosition = TrapValvePositions.M1M2;

            LoopSelectValveCollection = LoopSelectValveOptionCollection.GetLoopSelectValveOptionCollection();
            TrapSelectValveCollection = TrapSelectValveOptionCollection.GetTrapSelectValveOptionCollection();
        }

        private void SubscribeToConfigurationPropertyChanged()
        {
            if (_Configuration != null)
                _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        /// <summary>
        /// Only a change of E7200Value relabels the options; every other property change is
        /// ignored.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "E7200Value")
            {
                UpdateTrapSelectPositionNames(_Configuration);
                UpdateLoopSelectPositionNames(_Configuration);
            }
        }

        /// <summary>
        /// Relabels the M2M3 trap option: "M2GC" when the variant is CTS or CTS C2/C117, otherwise
        /// "M2M3". Only the display name changes; the enum value sent to the valve stays M2M3.
        /// </summary>
        private void UpdateTrapSelectPositionNames(IConfigurationModel configuration)
        {
            if (configuration == null) return;

            var trapValveHeader = TrapSelectValveCollection.FirstOrDefault(q => q.TrapSelectValveValue == TrapValvePositions.M2M3);
            if (configuration.E7200Value.Is7200Cts() || configuration.E7200Value.Is7200CtsC2orC117())
                trapValveHeader.SetDisplayName("M2GC");
            else
                trapValveHeader.SetDisplayName("M2M3");
        }

        /// <summary>
        /// Relabels two loop options by variant. For a C117 configuration, Inline shows "Load" and
        /// Flush shows "Transfer". For C2, they show "Load" and "Dsrb/Bake". For any other variant,
        /// they show "Inline" and "Flush".
        /// </summary>
        private void UpdateLoopSelectPositionNames(IConfigurationModel configuration)
        {
            if (configuration == null) return;

            var inlineValveHeader = LoopSelectValveCollection.FirstOrDefault(q => q.LoopSelectValveValue == LoopValvePositions.Inline);
            if (configuration.E7200Value.Is7200CtsC2orC117())
                inlineValveHeader.SetDisplayName("Load");
            else
                inlineValveHeader.SetDisplayName("Inline");

            var flushValveHeader = LoopSelectValveCollection.FirstOrDefault(q => q.LoopSelectValveValue == LoopValvePositions.Flush);
            if (configuration.E7200Value.Is7200CtsC2())
                flushValveHeader.SetDisplayName("Dsrb/Bake");
            else if (configuration.E7200Value.Is7200CtsC117())
                flushValveHeader.SetDisplayName("Transfer");
            else
                flushValveHeader.SetDisplayName("Flush");
        }

        /// <summary>
        /// Loads the default eight positions plus the separate unknown sentinel that lookups return
        /// when nothing matches.
        /// </summary>
        private void InitializeStreamSelectValveCollection()
        {
            _StreamSelectValveCollection.SetPositions(DefaultEightPortPositions.Positions);
            _StreamSelectValveCollection.SetUnknownPosition(DefaultEightPortPositions.UnknownPosition);
        }

        private void LoopNegativeCommandExecute(object obj)
        {
            // The Negative command sends +6000 to the loop valve, while LoopPositiveCommandExecute
            // sends -6000; the same pairing holds for stream and trap.
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Loop, 6000);
        }

        private void LoopPositionCommandExecute(object arg)
        {
            // A target equal to the enum's zero value is treated as no selection, and nothing is
            // sent.
            if (TargetLoopSelectPosition != 0)
            {
                try
                {
                    // The controller is reset both before and after the position is set. An
                    // exception from any of the three calls is written to debug output and not
                    // rethrown, so the operator sees no error.
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                    _Instrument.Instrument7200.RotaryValveController.SetLoopValvePosition(TargetLoopSelectPosition);
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(ex.StackTrace);
                }
            }
        }

        private void LoopPositiveCommandExecute(object obj)
        {
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Loop, -6000);
        }

        private void StreamNegativeCommandExecute(object arg)
        {
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Stream, 6000);
        }

        private void StreamPositionCommandExecute(object arg)
        {
            // The comparison is by reference, because the target is an interface, so only the
            // collection's own sentinel instance counts as unknown.
            if (TargetStreamSelectPosition == null || TargetStreamSelectPosition == _StreamSelectValveCollection.UnknownPosition)
                return;

            try
            {
                _Instrument.Instrument7200.RotaryValveController.Reset();
                _Instrument.Instrument7200.RotaryValveController.SetStreamValvePosition(TargetStreamSelectPosition);
                _Instrument.Instrument7200.RotaryValveController.Reset();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);
            }
        }

        private void StreamPositiveCommandExecute(object arg)
        {
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Stream, -6000);
        }

        private void TrapNegativeCommandExecute(object obj)
        {
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Trap, 6000);
        }

        private void TrapPositionCommandExecute(object arg)
        {
            if (TargetTrapSelectPosition != 0)
            {
                try
                {
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                    _Instrument.Instrument7200.RotaryValveController.SetTrapValvePosition(TargetTrapSelectPosition);
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    Debug.WriteLine(ex.StackTrace);
                }
            }
        }

        private void TrapPositiveCommandExecute(object obj)
        {
            _Instrument.Instrument7200.RotaryValveController.MoveValve(RotaryValveTypes.Trap, -6000);
        }

        #endregion
    }
}
