/*
 * Exposes the temperature zones of three rotary inlets for zero and gain calibration and offers
 * commands to apply, save or reset those values. At construction it loads each inlet's zero and
 * gain setpoints, then creates the commands and clears RequireSave. The parameterless constructor
 * builds and starts its own samplers with all three inlets set up as UniCard, while the other
 * reuses the instrument's samplers. Apply, load and reset each go through inlets 1, 2 and 3 in
 * turn.
 */
using Belrador.Instruments.AutoSamplers.Rotary;
using Belrador.Instruments.AutoSamplers.Rotary.Configuration;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Models;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SL2.Controllers;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;
using System.Diagnostics;

namespace BelraRa.Modules.UnicardCalibration.ViewModels
{
    public class UniCalTowersViewModel : BelradorViewModelBase
    {
        /// <summary>
        /// Gain and zero setpoints that the reset command writes to every zone of all three inlets.
        /// </summary>
        private const int DEFAULT_GAIN = 1200;
        private const int DEFAULT_ZERO = 180;
        private bool _RequireSave;
        private readonly RotaryAutoSamplers _RotaryAutoSamplers;

        public UniCalTowersViewModel() : base(null)
        {
            // Each inlet is configured as a UniCard with the same flag and three zero arguments.
            InletConfiguration inletConfiguration = new InletConfiguration
            {
                InletOne = new ConfigurationItem(RotaryInletTypes.UniCard, true, 0, 0, 0),
                InletTwo = new ConfigurationItem(RotaryInletTypes.UniCard, true, 0, 0, 0),
                InletThree = new ConfigurationItem(RotaryInletTypes.UniCard, true, 0, 0, 0)
            };

            _RotaryAutoSamplers = new RotaryAutoSamplers(null, inletConfiguration, Paths.Current, false);
            _RotaryAutoSamplers.Start();

            // At design time the samplers are already created and started, but setpoints are not
            // loaded and no commands exist.
            if (IsDesignTime) { return; }

            Initialize();
        }

        internal UniCalTowersViewModel(IEventAggregator eventAggregator, Instrument instrument)
                               : base(eventAggregator)
        {
            // At design time this returns before the samplers are assigned.
            if (IsDesignTime) { return; }

            _RotaryAutoSamplers = instrument.RotaryAutoSamplers;

            Initialize();
        }

        public BelradorCommand ApplyCalibrationDataCommand { get; private set; }

        /// <summary>
        /// Reads through to the samplers on every get, so the three inlet properties follow
        /// whatever inlet objects the samplers hold.
        /// </summary>
        public TemperatureZones Inlet1TemperatureZones { get => _RotaryAutoSamplers.Inlet1.TemperatureZones; }

        public TemperatureZones Inlet2TemperatureZones { get => _RotaryAutoSamplers.Inlet2.TemperatureZones; }

        public TemperatureZones Inlet3TemperatureZones { get => _RotaryAutoSamplers.Inlet3.TemperatureZones; }

        public bool RequireSave
        {
            get
            {
                return _RequireSave;
            }
            private set
            {
                // Private setter: only this class changes it, and both Initialize and a successful
                // save set it to false.
                SetProperty(ref _RequireSave, value);
            }
        }

        public BelradorCommand ResetToDefaultCommand { get; private set; }

        #region Commands

        public BelradorCommand SaveCalibrationDataCommand { get; set; }

        private bool ApplyCalibrationDataCommandCanExecute(object arg)
        {
            return true;
        }

        private void ApplyCalibrationDataCommandExecute(object arg)
        {
            ApplyCalibrationSetpoints();
        }

        #endregion Commands

        #region private methods

        private void ApplyCalibrationSetpoints()
        {
            Inlet1TemperatureZones.ApplyAllZeroGainSetpoints();
            Inlet2TemperatureZones.ApplyAllZeroGainSetpoints();
            Inlet3TemperatureZones.ApplyAllZeroGainSetpoints();
        }

        private void Initialize()
        {
            // Setpoints are loaded before the commands are created, so the values are in place by
            // the time any command exists.
            LoadSetpointValues();
            SaveCalibrationDataCommand = new BelradorCommand(SaveCalibrationDataCommandExecute, SaveCalibrationDataCommandCanExecute, false);
            ApplyCalibrationDataCommand = new BelradorCommand(ApplyCalibrationDataCommandExecute, ApplyCalibrationDataCommandCanExecute, false);
            ResetToDefaultCommand = new BelradorCommand(ResetToDefaultExecute, false);
            RequireSave = false;
        }

        private void LoadSetpointValues()
        {
            Inlet1TemperatureZones.LoadAllZeroGainSetpoints();
            Inlet2TemperatureZones.LoadAllZeroGainSetpoints();
            Inlet3TemperatureZones.LoadAllZeroGainSetpoints();
        }

        private void ResetToDefaultExecute(object obj)
        {
            SetSetpointsToDefault();
        }

        private bool SaveCalibrationDataCommandCanExecute(object arg)
        {
            return true;
        }

        private void SaveCalibrationDataCommandExecute(object arg)
        {
            try
            {
                // RequireSave is cleared only when SaveCalibrationData returns without throwing.
                _RotaryAutoSamplers.SaveCalibrationData();
                RequireSave = false;
            }
            catch (Exception ex)
            {
                // A failed save is only written to debug output, which Debug.WriteLine drops in
                // builds without DEBUG; RequireSave keeps its value.
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Only the Setpoint values are assigned here; applying and saving them are handled by the
        /// separate Apply and Save commands.
        /// </summary>
        private void SetSetpointsToDefault()
        {
            // Each inlet is cast to UnicardController and each zone to ICalibrationItems, so an
            // inlet or zone of another type throws InvalidCastException here.
            foreach (var tempZone in ((UnicardController)_RotaryAutoSamplers.Inlet1).GetTemperatureZones())
            {
                ((ICalibrationItems)tempZone).Gain.Setpoint = DEFAULT_GAIN;
                ((ICalibrationItems)tempZone).Zero.Setpoint = DEFAULT_ZERO;
            }
            foreach (var tempZone in ((UnicardController)_RotaryAutoSamplers.Inlet2).GetTemperatureZones())
            {
                ((ICalibrationItems)tempZone).Gain.Setpoint = DEFAULT_GAIN;
                ((ICalibrationItems)tempZone).Zero.Setpoint = DEFAULT_ZERO;
            }
            foreach (var tempZone in ((UnicardController)_RotaryAutoSamplers.Inlet3).GetTemperatureZones())
            {
                ((ICalibrationItems)tempZone).Gain.Setpoint = DEFAULT_GAIN;
                ((ICalibrationItems)tempZone).Zero.Setpoint = DEFAULT_ZERO;
            }
        }

        #endregion private methods
    }
}
