/*
 * Drives a diagnostics screen for up to three rotary inlets and related valves of an Instrument
 * model. The internal constructor stores the instrument and calls Initialize, which attaches a
 * handler to a ConfigurationSub and builds one command per button. From then on, configuration
 * changes set the visibility and display properties, and each command handler turns its bound
 * argument into a call on the instrument, an inlet or one of its temperature zones. Inlet1 to
 * Inlet3 are read from the instrument on every access. Dispose detaches the configuration handler
 * before disposing the subscription, inlets and zone view models, then calls the base class.
 */
using System;
using System.ComponentModel;
using Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7016D;
using Belrador.Instruments.AutoSamplers.Rotary.ViewModels;
using Belrador.MVVM.Commands;
using Belrador.SL2.Controllers;
using Belrador.SL2.ViewModels.Base;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;
using BelraRa.Models.Instruments;
using Belrador.IMS.Enums;

namespace BelraRa.Modules.Diagnostics.ViewModels
{
    public class E7016DiagnosticsViewModel : LeftNavViewToggleViewModelBase, IDisposable
    {
        #region FRAMEWORK CODE

        // Member variables here
        private string _InletOneValue;

        private string _InletThreeValue;

        private string _InletTwoValue;
        /// <summary>
        /// Set only by the internal constructor and readonly afterwards; it stays null on the
        /// parameterless design-time path, where no commands are built either.
        /// </summary>
        private readonly Instrument _Instrument;

        /// <summary>
        /// These flags and the three inlet strings are written only by _SubConfig_PropertyChanged,
        /// so they keep their default values (false, null) until the subscription first reports a
        /// change.
        /// </summary>
        private bool _Is7032Visible;
        private bool _IsTower1Visible;
        private bool _IsTower2Visible;
        private bool _IsTower3Visible;

        private bool _IsTowerOne7016D;
        private bool _IsTowerThree7016D;
        private bool _IsTowerTwo7016D;

        /// <summary>
        /// Created in Initialize together with its PropertyChanged handler; this class owns it and
        /// disposes it in Dispose, after the handler has been removed.
        /// </summary>
        private ConfigurationSub _SubConfig;

        /// <summary>
        /// Guards the managed clean-up in Dispose(bool) so that repeated Dispose calls do not
        /// unsubscribe and dispose the same objects twice.
        /// </summary>
        private bool _Disposed;

        #region Constructors
        // DO NOT USE THIS CONSTRUCTOR FOR CODE

        /// <summary>
        ///     Dummy constructor that is only used by the framework
        ///     Do not delete and do not use
        /// </summary>
        public E7016DiagnosticsViewModel() : base(null)
        {
            if (IsDesignTime)
            {
                // ***** DESIGN TIME CODE GOES HERE ***** //
            }

            ;
        }

        /// <summary>
        ///     Constructor to initalize the view model with all
        ///     necessary dependencies
        /// </summary>
        internal E7016DiagnosticsViewModel(IEventAggregator eventAggregator,
            Instrument instrumentInternalModel)
            : base(eventAggregator)
        {
            // A design-time instance returns here with no instrument, subscription or commands, so
            // the view gets null commands rather than handlers that would dereference a null
            // instrument.
            if (IsDesignTime) return;

            _Instrument = instrumentInternalModel;

            Initialize();
        }
        #endregion Constructors
        #endregion FRAMEWORK CODE

        #region Properties

        /// <summary>
        ///     Command to go to the positions on the 7032
        /// </summary>
        public BelradorCommand GoToPosition7032Command { get; private set; }

        /// <summary>
        ///     Command to go to the positions on the 7016 tower one
        /// </summary>
        public BelradorCommand GotoPositionTower1Command { get; private set; }

        /// <summary>
        ///     Command to go to the positions on the 7016 tower two
        /// </summary>
        public BelradorCommand GotoPositionTower2Command { get; private set; }

        /// <summary>
        ///     Command to go to the positions on the 7016 tower three
        /// </summary>
        public BelradorCommand GotoPositionTower3Command { get; private set; }

        /// <summary>
        ///     Gets the inlet 1 temperature zones
        /// </summary>
        public RotaryTemperatureZonesViewModel Inlet1TemperatureZones { get; private set; }

        /// <summary>
        ///     Gets the inlet 2 temperature zones
        /// </summary>
        public RotaryTemperatureZonesViewModel Inlet2TemperatureZones { get; private set; }

        /// <summary>
        ///     Gets the inlet 3 temperature zones
        /// </summary>
        public RotaryTemperatureZonesViewModel Inlet3TemperatureZones { get; private set; }

        /// <summary>
        ///     Instrument one of the inlets
        /// </summary>
        public Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base.RotaryInstrumentBase Inlet1
        {
            // No caching: each read goes through _Instrument.RotaryAutoSamplers, so the command
            // handlers and Dispose act on whatever inlet the instrument currently holds.
            get => _Instrument.RotaryAutoSamplers.Inlet1;
        }

        /// <summary>
        ///     Instrument two of the inlets
        /// </summary>
        public Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base.RotaryInstrumentBase Inlet2
        {
            get => _Instrument.RotaryAutoSamplers.Inlet2;
        }

        /// <summary>
        ///     Instrument three of the inlets
        /// </summary>
        public Belrador.Instruments.AutoSamplers.Rotary.Instruments.Base.RotaryInstrumentBase Inlet3
        {
            get => _Instrument.RotaryAutoSamplers.Inlet3;
        }

        /// <summary>
        ///     Command to control the tower
        /// </summary>
        public BelradorCommand ManualTowerControlNegativeCommand { get; private set; }
        /// <summary>
        ///     Command to control the tower
        /// </summary>
        public BelradorCommand ManualTowerControlPositiveCommand { get; private set; }
        /// <summary>
        ///     Command to set the 7032 two position valve
        /// </summary>
        public BelradorCommand Set7032TwoPositionValveCommand { get; private set; }

        /// <summary>
        ///     Command to toggle solenoid 1
        /// </summary>
        public BelradorCommand ToggleSolenoid1Command { get; private set; }
        /// <summary>
        /// The pressurize and vacuum commands take a bool-like argument (see GetBoolParameter) that
        /// tells whether the button is down or up.
        /// </summary>
        public BelradorCommand ManualPressurizeCommand { get; private set; }
        public BelradorCommand ManualVacuumCommand { get; private set; }
        
        /// <summary>
        /// Each thermocouple test command is assigned in Initialize; TC1, TC3 and TC4 map to the
        /// RotaryValve, TransferLine and Sample zones of the matching inlet.
        /// </summary>
        public BelradorCommand Tower1TC1TestCommand { get; set; }
        public BelradorCommand Tower1TC2TestCommand { get; set; }
        public BelradorCommand Tower1TC3TestCommand { get; set; }
        public BelradorCommand Tower1TC4TestCommand { get; set; }
        public BelradorCommand Tower2TC1TestCommand { get; set; }
        public BelradorCommand Tower2TC2TestCommand { get; set; }
        public BelradorCommand Tower2TC3TestCommand { get; set; }
        public BelradorCommand Tower2TC4TestCommand { get; set; }
        public BelradorCommand Tower3TC1TestCommand { get; set; }
        public BelradorCommand Tower3TC2TestCommand { get; set; }
        public BelradorCommand Tower3TC3TestCommand { get; set; }
        public BelradorCommand Tower3TC4TestCommand { get; set; }

        /// <summary>
        ///     Gets or sets the inlet one value
        /// </summary>
        public string InletOneValue
        {
            get => _InletOneValue;
            // Written from the display name of the configured inlet one value in
            // _SubConfig_PropertyChanged, not from the view.
            set => SetProperty(ref _InletOneValue, value);
        }

        /// <summary>
        ///     Gets or sets the inlet three value
        /// </summary>
        public string InletThreeValue
        {
            get => _InletTwoValue;
            set => SetProperty(ref _InletTwoValue, value);
        }

        /// <summary>
        ///     Gets or sets the inlet two value
        /// </summary>
        public string InletTwoValue
        {
            get => _InletThreeValue;
            set => SetProperty(ref _InletThreeValue, value);
        }

        /// <summary>
        ///     Gets if 7032 is visible
        /// </summary>
        public bool Is7032Visible
        {
            get => _Is7032Visible;
            // Private setter: only the configuration handler decides whether the 7032 controls
            // appear.
            private set => SetProperty(ref _Is7032Visible, value);
        }

        /// <summary>
        ///     Gets if tower one is visible
        /// </summary>
        public bool IsTower1Visible
        {
            get => _IsTower1Visible;
            private set => SetProperty(ref _IsTower1Visible, value);
        }

        /// <summary>
        ///     Gets if tower two is visible
        /// </summary>
        public bool IsTower2Visible
        {
            get => _IsTower2Visible;
            private set => SetProperty(ref _IsTower2Visible, value);
        }

        /// <summary>
        ///     Gets if tower three is visible
        /// </summary>
        public bool IsTower3Visible
        {
            get => _IsTower3Visible;
            private set => SetProperty(ref _IsTower3Visible, value);
        }

        /// <summary>
        ///     Gets if tower one is a 7016D
        /// </summary>
        public bool IsTowerOne7016D
        {
            // True when the configured inlet type reports Is7016D; it is set alongside
            // IsTower1Visible, from the same configuration value.
            get => _IsTowerOne7016D;
            private set => SetProperty(ref _IsTowerOne7016D, value);
        }

        /// <summary>
        ///     Gets if tower three is a 7016D
        /// </summary>
        public bool IsTowerThree7016D
        {
            get => _IsTowerThree7016D;
            private set => SetProperty(ref _IsTowerThree7016D, value);
        }

        /// <summary>
        ///     Gets if tower two is a 7016D
        /// </summary>
        public bool IsTowerTwo7016D
        {
            get => _IsTowerTwo7016D;
            private set => SetProperty(ref _IsTowerTwo7016D, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The handler ignores e.PropertyName and recomputes all ten values from the three
        /// configured inlet values on any change, so one configuration notification refreshes the
        /// whole screen at once.
        /// </summary>
        private void _SubConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsTower1Visible = _SubConfig.InletOneValue.IsTower();
            IsTower2Visible = _SubConfig.InletTwoValue.IsTower();
            IsTower3Visible = _SubConfig.InletThreeValue.IsTower();

            InletOneValue = _SubConfig.InletOneValue.GetDisplayName();
            InletTwoValue = _SubConfig.InletTwoValue.GetDisplayName();
            InletThreeValue = _SubConfig.InletThreeValue.GetDisplayName();

            IsTowerOne7016D = _SubConfig.InletOneValue.Is7016D();
            IsTowerTwo7016D = _SubConfig.InletTwoValue.Is7016D();
            IsTowerThree7016D = _SubConfig.InletThreeValue.Is7016D();

            // The 7032 flag depends only on inlet one's configured value; what is set for inlets
            // two and three has no effect on it.
            Is7032Visible = _SubConfig.InletOneValue.Is7032();
        }

        /// <summary>
        /// Turns a command argument into a button state. Null gives false; otherwise the text of
        /// the argument is parsed with bool.TryParse, which accepts only "true" or "false" in any
        /// letter case. For example, a boxed true or the string "True" gives true, while "1" or
        /// "yes" fail to parse and give false.
        /// </summary>
        private bool GetBoolParameter(object arg)
        {
            if (arg == null) return false;

            if (bool.TryParse(arg.ToString(), out var isPressed)) return isPressed;

            return false;
        }

        /// <summary>
        /// Maps a 7032 position onto the stream valve and tower one. The enum name's prefix picks
        /// the branch: a name starting with "One" sets valve position Five, one starting with "Two"
        /// sets Six, and any other name does nothing. In both branches the rotary valve is reset
        /// first, then tower one moves to the 7016 position that E7032PositionsConverter derives
        /// from the same value.
        /// </summary>
        private void GoToPosition7032CommandExecute(object arg)
        {
            if (arg == null) return;

            try
            {
                // The unboxing cast only succeeds when the argument is a boxed E7032Positions; any
                // other type throws InvalidCastException, which the empty catch below absorbs, so
                // the command then does nothing.
                var newPosition = (E7032Positions)arg;
                if (newPosition.ToString().StartsWith("One"))
                {
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                    _Instrument.Instrument7200.RotaryValveController.SetStreamValvePosition(
                        EightPortValvePositions.Five);
                    this.Inlet1.GotoPosition(E7032PositionsConverter.GetE7016PositionFromE7032Position(
                        newPosition));
                }
                else if (newPosition.ToString().StartsWith("Two"))
                {
                    _Instrument.Instrument7200.RotaryValveController.Reset();
                    _Instrument.Instrument7200.RotaryValveController.SetStreamValvePosition(
                        EightPortValvePositions.Six);
                    this.Inlet1.GotoPosition(E7032PositionsConverter.GetE7016PositionFromE7032Position(
                        newPosition));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three tower handlers share one shape: the argument must be a boxed E7016Positions,
        /// Undefined is ignored, and any exception from the cast or the move is absorbed by the
        /// empty catch.
        /// </summary>
        private void GotoPositionTower1CommandExecute(object arg)
        {
            if (arg == null) return;

            try
            {
                var position = (E7016Positions)arg;
                if (position != E7016Positions.Undefined) Inlet1.GotoPosition(position);
            }
            catch
            {
            }
        }

        private void GotoPositionTower2CommandExecute(object arg)
        {
            if (arg == null) return;

            try
            {
                var position = (E7016Positions)arg;
                if (position != E7016Positions.Undefined) Inlet2.GotoPosition(position);
            }
            catch
            {
            }
        }

        private void GotoPositionTower3CommandExecute(object arg)
        {
            if (arg == null) return;

            try
            {
                var position = (E7016Positions)arg;
                if (position != E7016Positions.Undefined) Inlet3.GotoPosition(position);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The subscription is created and its handler attached before the zone view models and
        /// commands are built. Swapping the order with the handler attachment would not change much
        /// here, because the handler only reads _SubConfig and sets properties.
        /// </summary>
        private void Initialize()
        {
            this._SubConfig = new ConfigurationSub(this.EventAggregator);
            this.SubscribeToEvents();

            // Each inlet gets its own temperature-zone view model, constructed with the values 7,
            // 8 and 9 in inlet order.
            Inlet1TemperatureZones = new RotaryTemperatureZonesViewModel(EventAggregator, 7);
            Inlet2TemperatureZones = new RotaryTemperatureZonesViewModel(EventAggregator, 8);
            Inlet3TemperatureZones = new RotaryTemperatureZonesViewModel(EventAggregator, 9);

            // Unlike the E7410 screen, these commands are built without a can-execute delegate;
            // the checks on communication are made inside the handlers themselves.
            ManualTowerControlPositiveCommand = new BelradorCommand(ManualTowerControlPositiveCommandExecute);
            ManualTowerControlNegativeCommand = new BelradorCommand(ManualTowerControlNegativeCommandExecute);

            GotoPositionTower1Command = new BelradorCommand(GotoPositionTower1CommandExecute);
            GotoPositionTower2Command = new BelradorCommand(GotoPositionTower2CommandExecute);
            GotoPositionTower3Command = new BelradorCommand(GotoPositionTower3CommandExecute);

            GoToPosition7032Command = new BelradorCommand(GoToPosition7032CommandExecute);
            ToggleSolenoid1Command = new BelradorCommand(ToggleSolenoid1Execute);
            ManualPressurizeCommand = new BelradorCommand(ToggleManualPressurizeCommandExecute);
            ManualVacuumCommand = new BelradorCommand(ToggleManualVacuumCommandExecute);

            Tower1TC1TestCommand = new BelradorCommand(Tower1TC1TestCommandExecute);
            Tower1TC2TestCommand = new BelradorCommand(Tower1TC2TestCommandExecute);
            Tower1TC3TestCommand = new BelradorCommand(Tower1TC3TestCommandExecute);
            Tower1TC4TestCommand = new BelradorCommand(Tower1TC4TestCommandExecute);
            
            Tower2TC1TestCommand = new BelradorCommand(Tower2TC1TestCommandExecute);
            Tower2TC2TestCommand = new BelradorCommand(Tower2TC2TestCommandExecute);
            Tower2TC3TestCommand = new BelradorCommand(Tower2TC3TestCommandExecute);
            Tower2TC4TestCommand = new BelradorCommand(Tower2TC4TestCommandExecute);

            Tower3TC1TestCommand = new BelradorCommand(Tower3TC1TestCommandExecute);
            Tower3TC2TestCommand = new BelradorCommand(Tower3TC2TestCommandExecute);
            Tower3TC3TestCommand = new BelradorCommand(Tower3TC3TestCommandExecute);
            Tower3TC4TestCommand = new BelradorCommand(Tower3TC4TestCommandExecute);

            Set7032TwoPositionValveCommand = new BelradorCommand(Set7032TwoPositionValveExecute);
        }

        /// <summary>
        /// The null check lets the same method run on an instance where Initialize never created a
        /// subscription.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_SubConfig != null) _SubConfig.PropertyChanged += _SubConfig_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_SubConfig != null) _SubConfig.PropertyChanged -= _SubConfig_PropertyChanged;
        }

        /// <summary>
        /// The argument's text is parsed as an index into RotaryAutoSamplers; for example "2"
        /// selects that sampler, while non-numeric text does nothing. The move is made only when
        /// the selected instrument is an Instrument7016D, with a fixed step count of 4300 passed to
        /// GoSteps7016.
        /// </summary>
        private void ManualTowerControlNegativeCommandExecute(object arg)
        {
            if (arg == null) return;

            if (int.TryParse(arg.ToString(), out var towerId))
            {
                var instrument = _Instrument.RotaryAutoSamplers[towerId];
                if (instrument is Instrument7016D instrument7016D) instrument7016D.GoSteps7016(4300);
            }
        }

        /// <summary>
        /// Mirrors the negative handler: the same parsing and type check, but passes -4300 steps.
        /// </summary>
        private void ManualTowerControlPositiveCommandExecute(object arg)
        {
            if (arg == null) return;

            if (int.TryParse(arg.ToString(), out var towerId))
            {
                var instrument = _Instrument.RotaryAutoSamplers[towerId];
                if (instrument is Instrument7016D instrument7016D) instrument7016D.GoSteps7016(-4300);
            }
        }

        /// <summary>
        /// Only Load and Inject reach the 7032 instrument; Undefined returns early and any other
        /// value falls through the switch without an effect.
        /// </summary>
        private void Set7032TwoPositionValveExecute(object arg)
        {
            if (arg == null) return;
            var position = (E7032ValvePositions)arg;

            if (position == E7032ValvePositions.Undefined) return;

            switch (position)
            {
                case E7032ValvePositions.Load:
                {
                    _Instrument.RotaryAutoSamplers.Instrument7032.SetLoadPosition();
                    break;
                }
                case E7032ValvePositions.Inject:
                {
                    _Instrument.RotaryAutoSamplers.Instrument7032.SetInjectPosition();
                    break;
                }
            }
        }

        /// <summary>
        /// The solenoid follows the button state, but only while tower one is communicating;
        /// otherwise the press is dropped and the valve is not touched.
        /// </summary>
        private void ToggleSolenoid1Execute(object arg)
        {
            if (_Instrument.Communication.IsTower1Communicating)
            {
                var isPressed = GetBoolParameter(arg);
                _Instrument.RotaryAutoSamplers.Instrument7032.Valves.Solenoid1 = isPressed;
            }
        }

        /// <summary>
        /// The evacuation and pump isolation valves are closed before the fill gas valve follows
        /// the button. Pressed gives evac false, pump iso false, fill gas true; released closes all
        /// three. This happens only while the 7200 is communicating.
        /// </summary>
        private void ToggleManualPressurizeCommandExecute(object arg)
        {
            if (_Instrument.Instrument7200.IsCommunicating)
            {
                _Instrument.Valves.CtsEvacControlValve = false;
                _Instrument.Valves.CtsPumpIsoValve = false;
                bool isPressed = GetBoolParameter(arg);
                _Instrument.Valves.CtsPressureFillGasValve = isPressed;
            }
        }

        /// <summary>
        /// The reverse of pressurize: the fill gas valve is closed first, then the evacuation and
        /// pump isolation valves both follow the button, so these two commands never open fill gas
        /// and evacuation together.
        /// </summary>
        private void ToggleManualVacuumCommandExecute(object arg)
        {
            if (_Instrument.Instrument7200.IsCommunicating)
            {
                _Instrument.Valves.CtsPressureFillGasValve = false;
                bool isPressed = GetBoolParameter(arg);
                _Instrument.Valves.CtsEvacControlValve = isPressed;
                _Instrument.Valves.CtsPumpIsoValve = isPressed;
            }
        }
        /// <summary>
        /// Pressed calls TurnHeaterOn with its defaults (setpoint 75, heater max 127) on inlet
        /// one's rotary valve zone; released calls TurnHeaterOff with setpoint 0.
        /// </summary>
        private void Tower1TC1TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet1.TemperatureZones.RotaryValve);
            else
                this.TurnHeaterOff(this.Inlet1.TemperatureZones.RotaryValve);
            
        }
        private void Tower1TC2TestCommandExecute(object arg)
        {
            
        }
        /// <summary>
        /// Same press and release pattern as TC1, applied to inlet one's transfer line zone.
        /// </summary>
        private void Tower1TC3TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet1.TemperatureZones.TransferLine);
            else
                this.TurnHeaterOff(this.Inlet1.TemperatureZones.TransferLine);
        }
        /// <summary>
        /// Same pattern, applied to inlet one's sample zone.
        /// </summary>
        private void Tower1TC4TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet1.TemperatureZones.Sample);
            else
                this.TurnHeaterOff(this.Inlet1.TemperatureZones.Sample);
        }
        /// <summary>
        /// Inlet two's rotary valve zone, with the same defaults as the inlet one handlers.
        /// </summary>
        private void Tower2TC1TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet2.TemperatureZones.RotaryValve);
            else
                this.TurnHeaterOff(this.Inlet2.TemperatureZones.RotaryValve);
        }
        private void Tower2TC2TestCommandExecute(object arg)
        {
            
        }
        /// <summary>
        /// Inlet two's transfer line zone.
        /// </summary>
        private void Tower2TC3TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet2.TemperatureZones.TransferLine);
            else
                this.TurnHeaterOff(this.Inlet2.TemperatureZones.TransferLine);
        }
        private void Tower2TC4TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet2.TemperatureZones.Sample, 0d);
            else
                this.TurnHeaterOff(this.Inlet2.TemperatureZones.Sample);
        }
        /// <summary>
        /// Inlet three's rotary valve zone.
        /// </summary>
        private void Tower3TC1TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet3.TemperatureZones.RotaryValve);
            else
                this.TurnHeaterOff(this.Inlet3.TemperatureZones.RotaryValve);
        }
        private void Tower3TC2TestCommandExecute(object arg)
        {

        }
        /// <summary>
        /// Inlet three's transfer line zone.
        /// </summary>
        private void Tower3TC3TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet3.TemperatureZones.TransferLine);
            else
                this.TurnHeaterOff(this.Inlet3.TemperatureZones.TransferLine);
        }
        private void Tower3TC4TestCommandExecute(object arg)
        {
            bool isPressed = GetBoolParameter(arg);
            if (isPressed)
                this.TurnHeaterOn(this.Inlet3.TemperatureZones.Sample, 0d);
            else
                this.TurnHeaterOff(this.Inlet3.TemperatureZones.Sample);
        }

        #region TURN A HEATER ON OR OFF!!!!!

        /// <summary>
        /// Passes the setpoint through to the zone controller's TurnOffHeater call; every handler
        /// here relies on the default of 0.
        /// </summary>
        private void TurnHeaterOff(Belrador.SL2.Interfaces.ITemperatureZone<double> heater, double setPoint = 0d)
        {
            heater.Controller.TurnOffHeater(setPoint);
        }

        /// <summary>
        /// Sets the setpoint first and then the heater maximum on the zone's controller. heaterMax
        /// is a byte, so callers can pass values from 0 to 255; the default is 127.
        /// </summary>
        private void TurnHeaterOn(Belrador.SL2.Interfaces.ITemperatureZone<double> heater, double setPoint = 75d, byte heaterMax = 127)
        {
            heater.Controller.SetSetpoint(setPoint);
            heater.Controller.SetHeaterMax(heaterMax);
        }

        #endregion

        /// <summary>
        /// The managed clean-up runs once, guarded by _Disposed, and only when called with
        /// disposing true. The handler is removed before _SubConfig is disposed, so no late
        /// notification can reach this object. base.Dispose is called on every call, including
        /// repeated ones.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
                if (disposing)
                {
                    UnsubscribeFromEvents();

                    _SubConfig?.Dispose();

                    // Each inlet is disposed next to its zone view model; the inlet objects are
                    // fetched through _Instrument at this point, not from stored fields.
                    Inlet1?.Dispose();
                    Inlet1TemperatureZones?.Dispose();

                    Inlet2?.Dispose();
                    Inlet2TemperatureZones?.Dispose();

                    Inlet3?.Dispose();
                    Inlet3TemperatureZones?.Dispose();
                }

            // Call the appropriate methods to clean up
            // unmanaged resources here.

            // Note disposing has been done.
            _Disposed = true;

            // Call the base class implementation.
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
