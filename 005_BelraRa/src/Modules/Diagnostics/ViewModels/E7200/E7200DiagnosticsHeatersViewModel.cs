using Belrador.MVVM.Commands;
using Belrador.SL2.Interfaces;
using BelraRa.Models.Instruments;
using BelraRa.Properties;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7200
{
    // The program's infrastructure, not BelraRa.Modules.Diagnostics.Infrastructure, which an
    // unqualified Infrastructure would name from here.
    using Infrastructure = BelraRa.Infrastructure;

    /// <summary>
    /// Diagnostics view model that switches individual heater zones and fans. Each heater command
    /// takes a bool-like argument: true switches the zone on at the shared HeaterSetpoint, clamped
    /// to that zone's limits, and false switches it off.
    /// </summary>
    public class E7200DiagnosticsHeatersViewModel : DiagnosticsViewModelBase
    {
        /// <summary>
        /// Lower clamp used by most heater zones when switching on. A setpoint below 70 is raised
        /// to 70 for those zones.
        /// </summary>
        private const double MIN_HEATER_SETPOINT = 70;
        /// <summary>
        /// Upper bound of the HeaterSetpoint property and the default upper clamp for zones. No
        /// setpoint above 230 ever reaches a controller, even for zones given a higher limit.
        /// </summary>
        private const double MAX_SETPOINT = 230;
        /// <summary>
        /// Lower bound of the HeaterSetpoint property. It is also used as the zone minimum for the
        /// water trap and C2FBlock, so only those two can be sent a setpoint below 70.
        /// </summary>
        private const double MIN_SETPOINT = -200;
        private readonly Instrument _Instrument;

        /******************************************************************/
        /// Constructor.
        /******************************************************************/
        public E7200DiagnosticsHeatersViewModel()
        {
            // The design-time path leaves the instrument and commands unset, so bindings see null
            // commands in the designer.
            if (IsDesignTime) return;
        }

        /******************************************************************/
        /// Constructor.
        ///
        /// \param0 Event aggregator.
        /// \param1 Instrument model.
        /******************************************************************/
        internal E7200DiagnosticsHeatersViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            // The instrument is required because every command, and CanExecute, dereferences it.
            _Instrument = instrument ?? throw new ArgumentNullException("Instrument is null");
            // Commands are created only after the instrument is stored, because CanExecute reads
            // it.
            Initialize();
        }

        /******************************************************************/
        /// Temperature zones of the instrument.
        /******************************************************************/
        private Infrastructure.Models.TemperatureZones _TemperatureZones => _Instrument.Instrument7200.TemperatureZones;

        /******************************************************************/
        /// Heater setpoint for diagnostics.
        /******************************************************************/
        private double _HeaterSetpoint;
        /// <summary>
        /// Shared setpoint used by every heater-on command. The setter clamps to [-200, 230], so
        /// typing 500 stores 230. A heater-on command can also overwrite it with the zone's own
        /// limits, and that change is raised to the UI.
        /// </summary>
        public double HeaterSetpoint
        {
            get { return _HeaterSetpoint; }
            // Clamping happens before SetProperty compares values, so setting 300 twice raises one
            // change (230) and then none.
            set { SetProperty(ref _HeaterSetpoint, ValidateSetpoint(value)); }
        }

        /******************************************************************/
        /// Enable Heater Trap1 value commands.
        /******************************************************************/
        public BelradorCommand HeaterTrap1ToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable Heater Trap2 value commands.
        /******************************************************************/
        public BelradorCommand HeaterTrap2ToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable M1BulkeHead value commands.
        /******************************************************************/
        public BelradorCommand M1BulkHeadToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable Sample Line value commands.
        /******************************************************************/
        public BelradorCommand SampleLineToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable Front Rotary value commands.
        /******************************************************************/
        public BelradorCommand FrontRotaryToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable C2 Trap Heater value commands.
        /******************************************************************/
        public BelradorCommand C2TrapHeaterToggleCommand { get; private set; }

        /******************************************************************/
        /// C2 Column Heater toggle command.
        /******************************************************************/
        public BelradorCommand C2ColumnHeaterToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable Water Trap value commands.
        /******************************************************************/
        public BelradorCommand WaterTrapToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable C2FBlock value commands.
        /******************************************************************/
        public BelradorCommand C2FBlockToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable C2F value commands.
        /******************************************************************/
        public BelradorCommand C2FToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable M2BulkeHead value commands.
        /******************************************************************/
        public BelradorCommand M2BulkHeadToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable GC Line value commands
        /******************************************************************/
        public BelradorCommand GCLineToggleCommand { get; private set; }

        /******************************************************************/
        /// Enable Back Rotary value commands.
        /******************************************************************/
        public BelradorCommand BackRotaryToggleCommand { get; private set; }
   
        /******************************************************************/
        /// Fan1 toggle command.
        /******************************************************************/
        public BelradorCommand Fan1ToggleCommand { get; private set; }

        /******************************************************************/
        /// Fan2 toggle command.
        /******************************************************************/
        public BelradorCommand Fan2ToggleCommand { get; private set; }

        /******************************************************************/
        /// Water Trap Fan toggle command.
        /******************************************************************/
        public BelradorCommand WaterTrapFanToggleCommand { get; private set; }

        /******************************************************************/
        /// C2 Trap Fan toggle command.
        /******************************************************************/
        public BelradorCommand C2FanToggleCommand { get; private set; }

        /******************************************************************/
        /// C2F Fan toggle command.
        /******************************************************************/
        public BelradorCommand C2SFanToggleCommand { get; private set; }

        /******************************************************************/
        /// Initializes the view model.
        /******************************************************************/
        private void Initialize()
        {
            // All heater and fan commands share one CanExecute. When it is evaluated depends on
            // how BelradorCommand re-queries it.
            HeaterTrap1ToggleCommand = new BelradorCommand(HeaterTrap1ToggleCommandExecute, CanExecute);
            HeaterTrap2ToggleCommand = new BelradorCommand(HeaterTrap2ToggleCommandExecute, CanExecute);
            M1BulkHeadToggleCommand = new BelradorCommand(M1BulkHeadToggleCommandExecute, CanExecute);
            SampleLineToggleCommand = new BelradorCommand(SampleLineToggleCommandExecute, CanExecute);
            FrontRotaryToggleCommand = new BelradorCommand(FrontRotaryToggleCommandExecute, CanExecute);
            C2TrapHeaterToggleCommand = new BelradorCommand(C2TrapHeaterToggleCommandExecute, CanExecute);
            WaterTrapToggleCommand = new BelradorCommand(WaterTrapToggleCommandExecute, CanExecute);
            C2FBlockToggleCommand = new BelradorCommand(C2FBlockToggleCommandExecute, CanExecute);
            C2FToggleCommand = new BelradorCommand(C2FToggleCommandExecute, CanExecute);
            M2BulkHeadToggleCommand = new BelradorCommand(M2BulkHeadToggleCommandExecute, CanExecute);
            GCLineToggleCommand = new BelradorCommand(GCLineToggleCommandExecute, CanExecute);
            BackRotaryToggleCommand = new BelradorCommand(BackRotaryToggleCommandExecute, CanExecute);
            Fan1ToggleCommand = new BelradorCommand(Fan1ToggleCommandExecute, CanExecute);
            Fan2ToggleCommand = new BelradorCommand(Fan2ToggleCommandExecute, CanExecute);
            WaterTrapFanToggleCommand = new BelradorCommand(WaterTrapFanToggleCommandExecute, CanExecute);
            C2FanToggleCommand = new BelradorCommand(C2FanToggleCommandExecute, CanExecute);
            C2SFanToggleCommand = new BelradorCommand(C2SFanToggleCommandExecute, CanExecute);
        }

        /******************************************************************/
        /// Determines if the commands can be executed.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private bool CanExecute(object arg)
        {
            // Test mode lets service staff drive the commands with no instrument communication.
            if (Settings.Default.IsTestMode)
                return true;

            // Outside test mode, commands are enabled only while the 7200 is communicating.
            return _Instrument.Communication.Is7200Communicating;
        }


        /******************************************************************/
        /// Heater Trap 1 toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void HeaterTrap1ToggleCommandExecute(object arg)
        {
            // A missing or unparsable argument reads as false, so a bad argument turns the heater
            // off rather than on.
            bool ON = GetBoolParameter(arg);

            // The traps get the full 230 upper limit and the larger 255 power cap. The other zones
            // keep the 127 cap.
            if (ON)
                SetHeaterOn(_TemperatureZones.Trap1, MAX_SETPOINT, MIN_HEATER_SETPOINT, true);
            else
                SetHeaterOff(_TemperatureZones.Trap1);
        }


        /******************************************************************/
        /// Heater Trap 2 toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void HeaterTrap2ToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            if (ON)
                SetHeaterOn(_TemperatureZones.Trap2, MAX_SETPOINT, MIN_HEATER_SETPOINT, true);
            else
                SetHeaterOff(_TemperatureZones.Trap2);
        }


        /******************************************************************/
        /// M1 bulk head toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void M1BulkHeadToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // The bulk heads are clamped to [70, 200]. For example, a setpoint of 215 is sent as
            // 200 and HeaterSetpoint becomes 200.
            if (ON)
                SetHeaterOn(_TemperatureZones.M1BulkHead, 200, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.M1BulkHead);
        }


        /******************************************************************/
        /// Sample Line toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void SampleLineToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // Transfer lines and the front rotary are clamped to [70, 180].
            if (ON)
                SetHeaterOn(_TemperatureZones.SampleTransferLine, 180, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.SampleTransferLine);
        }


        /******************************************************************/
        /// Front Rotary toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void FrontRotaryToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            if (ON)
                SetHeaterOn(_TemperatureZones.FrontRotary, 180, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.FrontRotary);
        }


        /******************************************************************/
        /// C2 Trap Heater toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void C2TrapHeaterToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // The 260 limit sits above the property's own 230 bound, so in effect this zone is
            // capped at 230.
            if (ON)
                SetHeaterOn(_TemperatureZones.C2Trap, 260, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.C2Trap);
        }


        /******************************************************************/
        /// Water Trap Heater toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void WaterTrapToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // The water trap accepts the whole property range, [-200, 230], including setpoints
            // below ambient.
            if (ON)
                SetHeaterOn(_TemperatureZones.WaterTrap, MAX_SETPOINT, MIN_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.WaterTrap);
        }


        /******************************************************************/
        /// C2FBlock toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void C2FBlockToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            if (ON)
                SetHeaterOn(_TemperatureZones.C2FBlock, MAX_SETPOINT, MIN_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.C2FBlock);
        }

        /******************************************************************/
        /// C2F toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void C2FToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // C2F allows up to 240, but the property bound still caps what is sent at 230.
            if (ON)
                SetHeaterOn(_TemperatureZones.C2F, 240, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.C2F);
        }


        /******************************************************************/
        /// M2 bulk head toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void M2BulkHeadToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            if (ON)
                SetHeaterOn(_TemperatureZones.M2BulkHead, 200, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.M2BulkHead);
        }


        /******************************************************************/
        /// GC Line toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void GCLineToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            if (ON)
                SetHeaterOn(_TemperatureZones.GCTransferLine, 180, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.GCTransferLine);
        }


        /******************************************************************/
        /// Back Rotary toggle command execution.
        ///
        /// \param0 Arguments specified by the command.
        /******************************************************************/
        private void BackRotaryToggleCommandExecute(object arg)
        {
            bool ON = GetBoolParameter(arg);

            // The back rotary has a 260 limit like the C2 trap, so it is also capped at 230 in
            // effect.
            if (ON)
                SetHeaterOn(_TemperatureZones.BackRotary, 260, MIN_HEATER_SETPOINT);
            else
                SetHeaterOff(_TemperatureZones.BackRotary);
        }



        /******************************************************************/
        /// Set heater on.
        ///
        /// \param0 Heater to control.
        /// \param1 Max setpoint for the heater.
        /// \param2 Min setpoint for the heater.
        /// \param3 Turns on full power for non-Longhorn heaters.
        /// false = HeaterMax = 127.
        /// true = HeaterMax = 255.
        /******************************************************************/
        private void SetHeaterOn(ITemperatureZone<double> heater, double maxSetpoint = MAX_SETPOINT, double minSetpoint = MIN_SETPOINT, bool allowMaxHeaterPower = false)
        {
            // The power limit is raised before the setpoint is sent, so the zone can heat toward
            // the new setpoint once it arrives.
            SetHeaterMaxOn(heater, allowMaxHeaterPower);
            SetHeaterSetpointOn(heater, maxSetpoint, minSetpoint);
        }


        /******************************************************************/
        /// Turns a heater off.
        ///
        /// \param0 Heater to turn off.
        /******************************************************************/
        private void SetHeaterOff(ITemperatureZone<double> heater)
        {
            // Turning off zeroes both the power limit and the setpoint. The power limit goes
            // first, so the zone stops heating before its setpoint changes.
            SetHeaterMaxOff(heater);
            SetHeaterSetpointOff(heater);
        }


        /******************************************************************/
        /// Set heater max on.
        ///
        /// \param0 Heater to control.
        /// \param1 Turns on full power for non-Longhorn heaters.
        /// false = HeaterMax = 127.
        /// true = HeaterMax = 255.
        /******************************************************************/
        private void SetHeaterMaxOn(ITemperatureZone<double> heater, bool allowMaxHeaterPower = false)
        {
            // 255 is full power and 127 is half. The traps pass true; every other zone gets 127.
            byte power = (allowMaxHeaterPower ? (byte)255 : (byte)127);

            // The limit is written only when the zone's current HeaterMax is 50 or less. A zone
            // already above 50 keeps its existing power limit, so switching on does not lower a
            // higher value or replace a reduced one above 50.
            if (heater.HeaterMax <= 50)
                heater.Controller.SetHeaterMax(power);
        }


        /******************************************************************/
        /// Set heater max off.
        ///
        /// \param0 Heater to turn off.
        /******************************************************************/
        private void SetHeaterMaxOff(ITemperatureZone<double> heater)
        {
            // A power limit of 0 also makes the next SetHeaterMaxOn pass its HeaterMax <= 50
            // check.
            heater.Controller.SetHeaterMax(0);
        }


        /******************************************************************/
        /// Set the given heater off.
        /// 
        /// \param0 Heater to control.
        /******************************************************************/
        private void SetHeaterSetpointOff(ITemperatureZone<double> heater)
        {
            // Off is expressed as setpoint 0. This is independent of the zone's on-limits, which
            // can require at least 70.
            heater.Controller.SetSetpoint(0);
        }


        /******************************************************************/
        /// Set heater setpoint on.
        ///
        /// \param0 Heater to control.
        /// \param1 Max setpoint for the heater.
        /// \param2 Min setpoint for the heater.
        /******************************************************************/
        private void SetHeaterSetpointOn(ITemperatureZone<double> heater, double maxSetpoint, double minSetpoint)
        {
            // This clamp writes back into HeaterSetpoint, so switching one zone on can change the
            // value the next zone uses. For example, 220 becomes 180 after the sample line is
            // switched on, and the bulk heads then get 180 instead of 220.
            if (HeaterSetpoint > maxSetpoint)
                HeaterSetpoint = maxSetpoint;

            // This is checked after the upper clamp. Since each zone's minimum is below its
            // maximum, the result always lies within [minSetpoint, maxSetpoint].
            if (HeaterSetpoint < minSetpoint)
                HeaterSetpoint = minSetpoint;

            // The value sent has passed both the property bound and the zone bound.
            heater.Controller.SetSetpoint(HeaterSetpoint);
        }


        /******************************************************************/
        /// Gets the arg as a boolean.
        ///
        /// \param0 Arg to cast to a boolean.
        /// \return Parsed value, or false if the arg cannot be parsed.
        /******************************************************************/
        private bool GetBoolParameter(object arg)
        {
            // A null argument becomes a null string, which TryParse rejects, so the result is
            // false. Parsing ignores case and surrounding spaces, so "True" and " false " are both
            // accepted.
            if (!bool.TryParse(arg?.ToString(), out bool result))
                return false;

            return result;
        }


        /******************************************************************/
        /// Validate the heater setpoint.
        ///
        /// \param0 Value to validate.
        /// \return Validated setpoint.
        /******************************************************************/
        private double ValidateSetpoint(double value)
        {
            // The lower bound is checked first. NaN fails both comparisons and is returned
            // unchanged.
            if (value < MIN_SETPOINT)
                return MIN_SETPOINT;

            if (value > MAX_SETPOINT)
                return MAX_SETPOINT;

            return value;
        }

        /******************************************************************/
        /// Toggles Fan1
        /******************************************************************/
        private void Fan1ToggleCommandExecute(object arg)
        {
            bool isOn = GetBoolParameter(arg);
            // Fans have no power or setpoint step. The parsed state is assigned directly, and a
            // bad argument switches the fan off.
            _Instrument.Fans.Fan1 = isOn;
        }

        /******************************************************************/
        /// Toggles Fan2
        /******************************************************************/
        private void Fan2ToggleCommandExecute(object arg)
        {
            bool isOn = GetBoolParameter(arg);
            _Instrument.Fans.Fan2 = isOn;
        }

        /******************************************************************/
        /// Toggles WaterTrapFan
        /******************************************************************/
        private void WaterTrapFanToggleCommandExecute(object arg)
        {
            bool isOn = GetBoolParameter(arg);
            _Instrument.Fans.WaterTrapFan = isOn;
        }

        /******************************************************************/
        /// Toggles C2Fan
        /******************************************************************/
        private void C2FanToggleCommandExecute(object arg)
        {
            bool isOn = GetBoolParameter(arg);
            _Instrument.Fans.C2TrapFan = isOn;
        }

        /******************************************************************/
        /// Toggles C2SFan
        /******************************************************************/
        private void C2SFanToggleCommandExecute(object arg)
        {
            bool isOn = GetBoolParameter(arg);
            _Instrument.Fans.C2FFan = isOn;
        }
    }
}
