using Belrador.Common.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using System.ComponentModel;

namespace BelraRa.Modules.Configuration.Models {
  /// <summary>Configuration Model</summary>
  internal interface IConfigurationModel : IConfiguration, INotifyPropertyChanged {

    #region Properties

    /// <summary>Acceptable Minimum Sample Volume Percentage</summary>
    /// <remarks>Everything above this limit is acceptable range</remarks>
    double AcceptableMinSampleVolumePercentage { get; }

    /// <summary>Backplane type</summary>
    BackplaneTypes BackplaneType  { get; }

    /// <summary>Bypass valve type</summary>
    /// <remarks>DC or AC</remarks>
    BypassValveTypes BypassValveType { get; }

    /// <summary>C2 Cc To C2F Flow Propotional Valve Starting DAC</summary>
    byte C2C2FFlowPVStartingDAC { get; }

    /// <summary>C2F C2S Flow Propotional Valve Starting DAC</summary>
    byte C2FC2SFlowPVStartingDAC { get; }

    /// <summary>Cal Std Flow Propotional Valve Starting DAC</summary>
    byte CalStdFlowPVStartingDAC { get; }

    /// <summary>Default method selection</summary>
    MethodTypes DefaultMethod { get; }

    /// <summary>E7200 type determines what is shown on logs and the UI</summary>
    E7200Types E7200Value { get; }

    /// <summary>Gc Wait TimeOut in Minutes</summary>
    double GCWaitTimeOut { get; }

    /// <summary>Has an 7016D present</summary>
    bool Has7016D { get; }

    /// <summary>Has 7032D present</summary>
    bool Has7032D { get; }

    /// <summary>Has an 7410 present</summary>
    bool Has7410 { get; }

    /// <summary>Has a 7650 3 wide </summary>
    bool Has7650 { get; }

    /// <summary>Has a Loop Valve</summary>
    bool HasLoopValve { get; }

    /// <summary>Has a tower</summary>
    bool HasTower { get; }

    /// <summary>Has a tower or a any 7032</summary>
    bool HasTowerOrAny7032 { get; }

    /// <summary>Helium Propotional Valve Starting DAC</summary>
    byte HeliumFlowPVStartingDAC { get; }

    /// <summary>High Propotional Valve Starting DAC</summary>
    byte HighFlowPVStartingDAC { get; }

    /// <summary>InjectionStabilizationDelayDuration in Minutes</summary>
    double InjectionStabilizationDelayDuration { get; }

    /// <summary>Injection focuser duration</summary>
    double InjFocuserDuration { get; }

    /// <summary>InlD value determines what can be used in that position</summary>
    InletTypes InletFourValue { get; }

    /// <summary>Inlet 4 selected display</summary>
    string InletFourValueDisplayName { get; }

    /// <summary>InlA value determines what can be used in that position</summary>
    InletTypes InletOneValue { get; }

    /// <summary>Inlet 1 selected display</summary>
    string InletOneValueDisplayName { get; }

    /// <summary>InlC value determines what can be used in that position</summary>
    InletTypes InletThreeValue { get; }

    /// <summary>Inlet 3 selected display</summary>
    string InletThreeValueDisplayName { get; }

    /// <summary>InlB value determines what can be used in that position</summary>
    InletTypes InletTwoValue { get; }

    /// <summary>Inlet 2 selected display</summary>
    string InletTwoValueDisplayName { get; }

    /// <summary>7200 Instrument identifier</summary>
    string InstrumentID { get; }

    /// <summary>Instrument Volume</summary>
    double InstrumentVolume { get; }

    /// <summary>Int Std Propotional Valve Starting DAC</summary>
    byte IntStdFlowPVStartingDAC { get; }

    /// <summary>7650 F1 Bake/Flush</summary>
    bool Is7650F1BakeFlushEnabled { get; }

    /// <summary>Will continue on error</summary>
    bool IsContinueOnErrorEnabled { get; }

    /// <summary>Is CTS auto leak check enabled</summary>
    bool IsCtsAutoLeakCheckEnabled { get; }

    /// <summary>Is idle heating sequential</summary>
    bool IsIdleHeatingSequential { get; }

    /// <summary>Bleed intstd</summary>
    bool IsIntStdBleed { get; }

    /// <summary>True, Legacy Hardware (no 4-way)</summary>
    bool IsLegacyHardware { get; }

    /// <summary>Is real time enabled?</summary>
    bool IsRealTimeEnabled { get; }

    /// <summary>Use Six Liter Tray</summary>
    bool IsSixLTrayEnabled { get; }

    /// <summary>Backfill with N₂ (on/off)</summary>
    bool IsStep18Enabled { get; }

    /// <summary>Is volume mask enabled</summary>
    bool IsVolumeMaskEnabled { get; }

    /// <summary>Last position of the A tray</summary>
    int LastTrayAPosition { get; }

    /// <summary>Last position of the B tray</summary>
    int LastTrayBPosition { get; }

    /// <summary>Low Propotional Valve Starting DAC</summary>
    byte LowFlowPVStartingDAC { get; }

    /// <summary>M1M2 Propotional Valve Starting DAC</summary>
    byte M1M2FlowPVStartingDAC { get; }

    /// <summary>Monitor Sample Xfer Line Safety Trips</summary>
    bool MonitorSampleXferLineSafetyTrips { get; }

    /// <summary>Reservoir cutoff</summary>
    double ReservoirCutoff { get; }

    /// <summary>Reservoir unit type</summary>
    VolumeTypes ReservoirVolumeType { get; }

    /// <summary>Real time evacuation pre-flush duration</summary>
    double RTEvacPreFlushDuration { get; }

    /// <summary>Real time sampling duration</summary>
    double RTSamplingDuration { get; }

    /// <summary>Sample Propotional Valve Starting DAC</summary>
    byte SampleFlowPVStartingDAC { get; }

    #endregion Properties
  }

}
