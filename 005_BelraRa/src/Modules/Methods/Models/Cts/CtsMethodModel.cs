using Belrador.Common.Extensions.Text;
using Belrador.MVVM.Interfaces;
using Belrador.MVVM.Models;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Methods.Interfaces;
using BelraRa.Modules.Methods.Models.Base;

namespace BelraRa.Modules.Methods.Models.Cts
{
    /// <summary>
    /// CTS Method Model.
    /// </summary>
    /// <seealso cref="MethodModelBase" />
    /// <seealso cref="IRotaryAutoSamplerSetpoints" />
    /// <seealso cref="IE7650Setpoints" />
    /// <seealso cref="IMethodModelBase" />
    /// <seealso cref="IDataRecorderModel" />
    /// <seealso cref="IFileModel{CTSMethodModel}" />
    /// <seealso cref="IShallowCloneable{T}" />
    public class CtsMethodModel : MethodModelBase, IFileModel<CtsMethodModel>, IShallowCloneable<CtsMethodModel>, ICtsMethodModel, IRotaryAutoSamplerSetpoints, IE7650Setpoints, IMethodModelBase, IDataRecorderModel
    {
        #region Fields

        /// <summary>
        /// AirPeakDelayDuration - Air Delay Duration.
        /// </summary>
        private double _AirPeakDelayDuration;

        /// <summary>
        /// CalStdPreflushDuration - Cal Std Preflush Duration.
        /// </summary>
        private double _CSTD_PreflushTime;

        /// <summary>
        /// CalStdTrappingFlowRate - Cal Std Trap Flow Rate.
        /// </summary>
        private double _CSTD_TrapFlowRate;

        /// <summary>
        /// GCRunTimeDuration - GC Run Time/Start System
        /// </summary>
        private double _GCRunTimeDuration;

        /// <summary>
        /// isHeated - Is Sample Heated.
        /// </summary>
        private bool _IsHeated;

        /// <summary>
        /// isPressureReductionEnabled - Is Pressure Reduction Alarms Enabled.
        /// </summary>
        private bool _IsPressureReductionEnabled;

        /// <summary>
        /// isSmallVolumeC2AnalysisEnabled - Is Small Volume C2 Analysis Enabled.
        /// </summary>
        private bool _IsSmallVolumeC2AnalysisEnabled;

        /// <summary>
        /// isSweepPurgeInletFlushEnabled - Is SweepPurge Inlet Flushing Enabled.
        /// </summary>
        private bool _IsSweepPurgeInletFlushEnabled;

        /// <summary>
        /// isSystemPulseEvacEnabled - Is M1&amp;M2 Pulse Evac Enabled.
        /// </summary>
        private bool _IsSystemPulseEvacEnabled;

        /// <summary>
        /// pressureReductionSetpoint - Pressure Reduction Setpoint.
        /// </summary>
        private double _PressureReductionSetpoint;

        /// <summary>
        /// SampleLoopFlushDuration - Sample Loop Flush Duration.
        /// </summary>
        private double _SampleLoopFlushDuration;

        /// <summary>
        /// M2ForwardBakeFlowRate
        /// </summary>
        private double _M2ForwardBakeFlowRate;

        /// <summary>
        /// M2ForwardBakeVolume
        /// </summary>
        private double _M2ForwardBakeVolume;

        /// <summary>
        /// _M1ForwardBakeDuration
        /// </summary>
        private double _M1ForwardBakeDuration;

        /// <summary>
        /// Trap2CoolPurgeTemperature
        /// </summary>
        private double _Trap2CoolPurgeTemperature;

        /// <summary>
        /// _M1ForwardBakeStage2Duration
        /// </summary>
        private double _M1ForwardBakeStage2Duration;

        /// <summary>
        /// M1BakeOut stage 2 temperature
        /// </summary>
        private double _Trap1BakeOutStage2Temperature;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or Sets Trap1BakeOutStage2Temperature - M1 Bake Out Stage 2 Temperature.
        /// </summary>
        public double Trap1BakeOutStage2Temperature
        {
            // When a method is saved through MethodDataSource, each public property name here,
            // including inherited ones, becomes a stored parameter name. Renaming a property stops
            // it matching rows saved earlier.
            get => this._Trap1BakeOutStage2Temperature;
            set => this.SetProperty(ref this._Trap1BakeOutStage2Temperature, value);
        }

        /// <summary>
        /// Gets or Sets Trap2CoolPurgeTemperature - M2 Cool Purge Temp.
        /// </summary>
        /// <value>
        /// Trap2CoolPurgeTemperature - M2 Cool Purge Temp.
        /// </value>
        public double Trap2CoolPurgeTemperature
        {
            get { return this._Trap2CoolPurgeTemperature; }
            set { this.SetProperty(ref this._Trap2CoolPurgeTemperature, value); }
        }

        /// <summary>
        /// M2 Forward Bake Volume
        /// </summary>
        public double M2ForwardBakeVolume
        {
            get { return this._M2ForwardBakeVolume; }
            set { this.SetProperty(ref this._M2ForwardBakeVolume, value); }
        }

        /// <summary>
        /// Gets or Sets M1ForwardBakeDuration - M1 Forward Bake Duration
        /// </summary>
        public double M1ForwardBakeDuration
        {
            get => this._M1ForwardBakeDuration;
            set => this.SetProperty(ref this._M1ForwardBakeDuration, value);
        }

        /// <summary>
        /// Gets or Sets M1ForwardBakeStage2Duration - M1 Forward Bake Stage 2 Duration
        /// </summary>
        public double M1ForwardBakeStage2Duration
        {
            get => this._M1ForwardBakeStage2Duration;
            set => this.SetProperty(ref this._M1ForwardBakeStage2Duration, value);
        }

        /// <summary>
        /// Gets or Sets AirPeakDelayDuration - Air Delay Duration.
        /// </summary>
        /// <value>
        /// AirPeakDelayDuration - Air Delay Duration.
        /// </value>
        public double AirPeakDelayDuration
        {
            get { return this._AirPeakDelayDuration; }
            set { this.SetProperty(ref this._AirPeakDelayDuration, value); }
        }

        /// <summary>
        /// Gets or Sets CalStdPreflushDuration - Cal Std Preflush Duration.
        /// </summary>
        /// <value>
        /// CalStdPreflushDuration - Cal Std Preflush Duration.
        /// </value>
        public double CalStdPreflushDuration
        {
            // This property is backed by _CSTD_PreflushTime.
            get { return this._CSTD_PreflushTime; }
            set { this.SetProperty(ref this._CSTD_PreflushTime, value); }
        }

        /// <summary>
        /// Gets or Sets CalStdTrappingFlowRate - Cal Std Trap Flow Rate.
        /// </summary>
        /// <value>
        /// CalStdTrappingFlowRate - Cal Std Trap Flow Rate.
        /// </value>
        public double CalStdTrappingFlowRate
        {
            // This property is backed by _CSTD_TrapFlowRate.
            get { return this._CSTD_TrapFlowRate; }
            set { this.SetProperty(ref this._CSTD_TrapFlowRate, value); }
        }

        /// <summary>
        /// Gets or Sets GCRunTimeDuration - GC Run Time/Start System
        /// </summary>
        /// <value>
        /// GCRunTimeDuration - GC Run Time/Start System
        /// </value>
        public double GCRunTimeDuration
        {
            get { return this._GCRunTimeDuration; }
            set { this.SetProperty(ref this._GCRunTimeDuration, value); }
        }

        /// <summary>
        /// Gets or Sets IsPressureReductionEnabled - Is Pressure Reduction Alarms Enabled.
        /// </summary>
        /// <value>
        /// IsPressureReductionEnabled - Is Pressure Reduction Alarms Enabled.
        /// </value>
        public bool IsPressureReductionEnabled
        {
            get { return this._IsPressureReductionEnabled; }
            set { this.SetProperty(ref this._IsPressureReductionEnabled, value); }
        }

        /// <summary>
        /// Gets or Sets IsSampleHeated - Is Sample Heated.
        /// </summary>
        /// <value>
        /// IsSampleHeated - Is Sample Heated.
        /// </value>
        public bool IsSampleHeated
        {
            // IsSampleHeated is backed by _IsHeated.
            get { return this._IsHeated; }
            set { this.SetProperty(ref this._IsHeated, value); }
        }

        /// <summary>
        /// Gets or Sets IsSmallVolumeC2AnalysisEnabled - Is Small Volume C2 Analysis Enabled.
        /// </summary>
        /// <value>
        /// IsSmallVolumeC2AnalysisEnabled - Is Small Volume C2 Analysis Enabled.
        /// </value>
        public bool IsSmallVolumeC2AnalysisEnabled
        {
            get { return this._IsSmallVolumeC2AnalysisEnabled; }
            set { this.SetProperty(ref this._IsSmallVolumeC2AnalysisEnabled, value); }
        }

        /// <summary>
        /// Gets or Sets IsSweepPurgeInletFlushEnabled - Is SweepPurge Inlet Flushing Enabled.
        /// </summary>
        /// <value>
        /// IsSweepPurgeInletFlushEnabled - Is SweepPurge Inlet Flushing Enabled.
        /// </value>
        public bool IsSweepPurgeInletFlushEnabled
        {
            // Reads always return false, whatever value was set. A save therefore records this
            // option as "False", and bound views always show it off.
            get { return false; }
            // The stored field still changes, and PropertyChanged is raised when the value
            // differs, even though the getter does not reflect it.
            set { this.SetProperty(ref this._IsSweepPurgeInletFlushEnabled, value); }
        }

        /// <summary>
        /// Gets or Sets IsSystemPulseEvacEnabled - Is M1&amp;M2 Pulse Evac Enabled.
        /// </summary>
        /// <value>
        /// IsSystemPulseEvacEnabled - Is M1&amp;M2 Pulse Evac Enabled.
        /// </value>
        public bool IsSystemPulseEvacEnabled
        {
            get { return this._IsSystemPulseEvacEnabled; }
            set { this.SetProperty(ref this._IsSystemPulseEvacEnabled, value); }
        }

        /// <summary>
        /// M2 Forward Bake Flow Rate
        /// </summary>
        public double M2ForwardBakeFlowRate
        {
            get { return this._M2ForwardBakeFlowRate; }
            set { this.SetProperty(ref this._M2ForwardBakeFlowRate, value); }
        }

        /// <summary>
        /// Gets or Sets PressureReductionSetpoint - Pressure Reduction Setpoint.
        /// </summary>
        /// <value>
        /// PressureReductionSetpoint - Pressure Reduction Setpoint.
        /// </value>
        public double PressureReductionSetpoint
        {
            get { return this._PressureReductionSetpoint; }
            set { this.SetProperty(ref this._PressureReductionSetpoint, value); }
        }

        /// <summary>
        /// Gets or Sets SampleLoopFlushDuration - Sample Loop Flush Duration.
        /// </summary>
        /// <value>
        /// SampleLoopFlushDuration - Sample Loop Flush Duration.
        /// </value>
        public double SampleLoopFlushDuration
        {
            get { return this._SampleLoopFlushDuration; }
            set { this.SetProperty(ref this._SampleLoopFlushDuration, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the default values of a new object.
        /// </summary>
        public void SetDefaultValues()
        {
            // The groups run in this order: temperatures, then flows and volumes, then events,
            // then options, then the remaining base fields below. A property assigned in more than
            // one group takes the value from the group that runs last.
            this.SetDefaultTemperatureValues();
            this.SetDefaultFlowVolumeValues();
            this.SetDefaultEventValues();
            this.SetDefaultOptionValues();
            // These settings are not covered by the group helpers, so they are set directly on
            // inherited properties.
            this.InstrumentVolume = 0;
            this.LargeSampleFlushVolume = 50;
            this.SmallSampleFlushVolume = 100;
            this.MixingOvenPercentage = 0;
            this.MixingOvenTemperature = 30;
            this.IsPresCompCalcEnabled = false;
            // PulseEvacType defaults to Off, so the pulse-evac numbers below are present but apply
            // only once a mode is chosen.
            this.PulseEvacAttempts = 3;
            this.PulseEvacReservoir = 2;
            this.PulseEvacReservoirCutOff = 0;
            this.PulseEvacReservoirDiff = 1;
            // A PulseEvacMode enum value is used so the default matches the mode selections
            // offered elsewhere.
            this.PulseEvacType = PulseEvacMode.Off;
            this.PulseEvacVolumeCutOff = 501;
            this.PulseEvacInletCutOff = 0;
        }

        public CtsMethodModel ShallowClone()
        {
            // This is a shallow copy: every field is copied as is, including the PropertyChanged
            // event field. The clone shares subscribers with the source until they are replaced.
            return (CtsMethodModel)this.MemberwiseClone();
        }

        private void SetDefaultEventValues()
        {
            // These durations set the timing of method steps. Most preflush defaults share the
            // value 5, so changing one does not change the others.
            this.Trap2PreheatDuration = 0.2;
            this.InjectionDuration = 1.2;
            this.M2BakeOutDuration = 3;
            this.PostInjectDelayDuration = 8;
            this.IntStdPreflushDuration = 5;
            this.CalStdPreflushDuration = 5;
            this.SamplePreflushDuration = 5;
            this.FlushPreFlushDuration = 5;
            this.PreM1GasFlushDuration = 15;
            // Sample heating is off by default, and the oven preheat duration is 0 to match.
            this.IsSampleHeated = false;
            this.OvenPreheatDuration = 0;
        }

        private void SetDefaultFlowVolumeValues()
        {
            // Trapping flow rates default to 20 for the internal standard, calibration standard,
            // sample and flush paths. The M1 to M2 transfer defaults to 10.
            this.FlushVolume = 40;
            this.M1CoolPurgeVolume = 15;
            this.M1M2Volume = 30;
            this.IntStdTrappingFlowRate = 20;
            this.CalStdTrappingFlowRate = 20;
            this.SampleTrappingFlowRate = 20;
            this.FlushTrappingFlowRate = 20;
            this.M1M2TrappingFlowRate = 10;
        }

        private void SetDefaultOptionValues()
        {
            // The GC-ready wait defaults to the Step14 option of the enum.
            this.GCReadyWaitOption = GCReadyWaitOption.Step14;
            this.IsExtendedGCSplitValveEnabled = false;
            this.IsPostInjectionDelayGCSplitValveEnabled = false;
            this.IsPCSPostInjectionSplitEnabled = false;
            this.IsASPreFlushEnabled = false;
            this.IsM2FlushEnabled = false;
            this.IsSmallVolumeC2AnalysisEnabled = false;
            // Setting this has no visible effect, because the getter always returns false.
            this.IsSweepPurgeInletFlushEnabled = false;
            // System pulse evac is the only option in this group that defaults to enabled.
            this.IsSystemPulseEvacEnabled = true;
            this.IsPressureReductionEnabled = false;
            // The setpoint defaults to 0 while pressure-reduction alarms are disabled.
            this.PressureReductionSetpoint = 0;
            this.M2ForwardBakeFlowRate = 10;
            this.M2ForwardBakeVolume = 30;
            this.M1ForwardBakeDuration = 2;
            this.M1PreheatHoldDuration = 0.4;
            this.M1MidRampTemperature = 100;
        }

        private void SetDefaultTemperatureValues()
        {
            // Each trap and bulkhead has a separate temperature for each phase: trapping, preheat,
            // desorb and bake-out. Trap 1 rises 35, 90, 120, 160; trap 2 rises 35, 160, 180, 180.
            this.Trap1TrappingTemperature = 35;
            this.Trap1PreheatTemperature = 90;
            this.Trap1DesorbTemperature = 120;
            this.Trap1BakeOutTemperature = 160;
            this.BulkHead1TrappingTemperature = 150;
            this.BulkHead1PreheatTemperature = 150;
            this.BulkHead1DesorbTemperature = 150;
            this.BulkHead1M2PreheatTemperature = 150;
            this.BulkHead1BakeOutTemperature = 150;
            this.Trap2TrappingTemperature = 35;
            this.Trap2M1M2Temperature = 35;
            this.Trap2PreheatTemperature = 160;
            this.Trap2DesorbTemperature = 180;
            this.Trap2BakeOutTemperature = 180;
            this.BulkHead2TrappingTemperature = 150;
            this.BulkHead2DesorbTemperature = 150;
            this.BulkHead2M2InjectTemperature = 150;
            this.BulkHead2BakeOutTemperature = 150;
            this.RotaryValveBlockTemperature = 150;
            this.RotaryValveBlockM1PreheatTemperature = 150;
            this.RotaryValveBlockM1M2Temperature = 150;
            this.RotaryValveBlockM2PreheatTemperature = 150;
            this.RotaryValveBlockBakeOutTemperature = 150;
            // Heaters that default to 0 pair with a wait flag set to false. A new method therefore
            // does not wait for those zones to reach temperature.
            this.SampleTransferLineTemperature = 0;
            this.GCTransferLineTemperature = 140;
            this.GripperTemperature = 0;
            this.IsWaitForGripperEnabled = false;
            this.TransferLineTemperature = 0;
            this.IsWaitForTransferLineEnabled = false;
            this.OvenTemperature = 0;
            this.IsWaitForOvenEnabled = false;
            this.LoopValveBlockTemperature = 0;
            this.IsWaitForLoopValveBlockEnabled = false;
            this.TransferLineTo7200Temperature = 0;
            this.IsWaitForTransferLineTo7200Enabled = false;
            // Rotary autosampler positions 1 to 3 each have sample, valve and transfer-line
            // temperatures, all defaulting to 0.
            this.RAS1SampleTemperature = 0;
            this.RAS1ValveTemperature = 0;
            this.RAS1TransferLineTemperature = 0;
            this.RAS2SampleTemperature = 0;
            this.RAS2ValveTemperature = 0;
            this.RAS2TransferLineTemperature = 0;
            this.RAS3SampleTemperature = 0;
            this.RAS3ValveTemperature = 0;
            this.RAS3TransferLineTemperature = 0;
        }

        #endregion Methods
    }
}
