/*
 * Exposes a read-only view of the instrument configuration: every property below has only a getter
 * that returns the same-named member of DataModel, the ConfigurationModel held by the generic
 * DataModelSubscriber base. The base uses the same model, event and event-args types as
 * ConfigurationPub, so the two pair up over the Prism event aggregator given to the internal
 * constructors. Nothing is computed, cached or validated here, and the class offers no way to
 * change a value; callers see whatever DataModel holds when a getter runs.
 */
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.Models;
using Prism.Events;
using BelraRa.Data.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Events;
using Belrador.Common.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;

namespace BelraRa.Modules.Configuration.ViewModels
{
    public sealed class ConfigurationSub : DataModelSubscriber<ConfigurationModel, ConfigViewModelChangedEvent, ConfigViewModelChangedEventArgs, object>, IConfigurationModel, IConfiguration
    {
        #region Constructors (3) 

        /// <summary>
        /// Takes no event aggregator, so any event wiring for this overload depends entirely on the
        /// base default constructor.
        /// </summary>
        public ConfigurationSub()
        {
        }

        /// <summary>
        /// Passes the aggregator and a true flag to the base without supplying a model, so
        /// DataModel is whatever the base provides for this overload.
        /// </summary>
        internal ConfigurationSub(IEventAggregator eventAggregator)
            : base(eventAggregator, true)
        {
        }

        /// <summary>
        /// Hands the base a newly constructed ConfigurationModel built from the argument rather
        /// than the caller's object, so DataModel is a ConfigurationModel even when the argument is
        /// another IConfigurationModel implementation.
        /// </summary>
        internal ConfigurationSub(IEventAggregator eventAggregator, IConfigurationModel configurationModel)
            : base(eventAggregator, new ConfigurationModel(configurationModel), true)
        {
        }

        #endregion Constructors 

        #region Properties (75) 

        /// <summary>
        /// Pass-through like every property below: with no setter, a change shows up here only
        /// after DataModel itself changes.
        /// </summary>
        public double AcceptableMinSampleVolumePercentage
        {
            get { return DataModel.AcceptableMinSampleVolumePercentage; }
        }

        public BackplaneTypes BackplaneType
        {
            get { return DataModel.BackplaneType; }
        }

        public BypassValveTypes BypassValveType
        {
            get { return DataModel.BypassValveType; }
        }

        /// <summary>
        /// The PV starting DAC values are bytes, so each is limited to 0 to 255; the same holds for
        /// the Helium, High, IntStd, Low, M1M2 and Sample flow values below.
        /// </summary>
        public byte C2C2FFlowPVStartingDAC
        {
            get { return DataModel.C2C2FFlowPVStartingDAC; }
        }

        public byte C2FC2SFlowPVStartingDAC
        {
            get { return DataModel.C2FC2SFlowPVStartingDAC; }
        }

        public byte CalStdFlowPVStartingDAC
        {
            get { return DataModel.CalStdFlowPVStartingDAC; }
        }

        public MethodTypes DefaultMethod
        {
            get { return DataModel.DefaultMethod; }
        }

        public bool DontTurnOff4way2wayValves
        {
            get { return DataModel.DontTurnOff4way2wayValves; }
        }

        /// <summary>
        /// The same-named value on the model is what S01_C2CoolDown passes to Fans.IsAnyFanOn, so
        /// it feeds that step's fan check.
        /// </summary>
        public E7200Types E7200Value
        {
            get { return DataModel.E7200Value; }
        }

        public E7650Types E7650Value
        {
            get { return DataModel.E7650Value; }
        }

        public GCType GCType
        {
            get { return DataModel.GCType; }
        }

        /// <summary>
        /// A double with no unit or range enforced here; zero or negative values are returned
        /// unchanged.
        /// </summary>
        public double GCWaitTimeOut 
        {
            get { return DataModel.GCWaitTimeOut; }
        }

        public bool Has7016D
        {
            get { return DataModel.Has7016D; }
        }

        public bool Has7032D
        {
            get { return DataModel.Has7032D; }
        }

        public bool Has7410
        {
            get { return DataModel.Has7410; }
        }

        public bool Has7650
        {
            get { return DataModel.Has7650; }
        }

        public bool HasLoopValve
        {
            get { return DataModel.HasLoopValve; }
        }

        public bool HasTower
        {
            get { return DataModel.HasTower; }
        }

        /// <summary>
        /// Read as its own model property, not derived here from HasTower, Has7016D or Has7032D, so
        /// it is only as consistent with them as the model keeps it.
        /// </summary>
        public bool HasTowerOrAny7032
        {
            get { return DataModel.HasTowerOrAny7032; }
        }

        public byte HeliumFlowPVStartingDAC
        {
            get { return DataModel.HeliumFlowPVStartingDAC; }
        }

        public byte HighFlowPVStartingDAC
        {
            get { return DataModel.HighFlowPVStartingDAC; }
        }

        public double InjectionStabilizationDelayDuration
        {
            get { return DataModel.InjectionStabilizationDelayDuration; }
        }

        public double InjFocuserDuration
        {
            get { return DataModel.InjFocuserDuration; }
        }

        /// <summary>
        /// Each inlet has an enum value and a separate display-name string, forwarded
        /// independently, so nothing here keeps the name in step with the enum.
        /// </summary>
        public InletTypes InletFourValue
        {
            get { return DataModel.InletFourValue; }
        }

        public string InletFourValueDisplayName
        {
            get { return DataModel.InletFourValueDisplayName; }
        }

        public InletTypes InletOneValue
        {
            get { return DataModel.InletOneValue; }
        }

        public string InletOneValueDisplayName
        {
            get { return DataModel.InletOneValueDisplayName; }
        }

        public InletTypes InletThreeValue
        {
            get { return DataModel.InletThreeValue; }
        }

        public string InletThreeValueDisplayName
        {
            get { return DataModel.InletThreeValueDisplayName; }
        }

        public InletTypes InletTwoValue
        {
            get { return DataModel.InletTwoValue; }
        }

        public string InletTwoValueDisplayName
        {
            get { return DataModel.InletTwoValueDisplayName; }
        }

        public string InstrumentID
        {
            get { return DataModel.InstrumentID; }
        }

        public double InstrumentVolume
        {
            get { return DataModel.InstrumentVolume; }
        }

        public byte IntStdFlowPVStartingDAC
        {
            get { return DataModel.IntStdFlowPVStartingDAC; }
        }

        /// <summary>
        /// The Is… flags are plain model booleans; none is combined with or checked against the
        /// hardware flags above in this class.
        /// </summary>
        public bool Is7650F1BakeFlushEnabled
        {
            get { return DataModel.Is7650F1BakeFlushEnabled; }
        }

        public bool IsContinueOnErrorEnabled
        {
            get { return DataModel.IsContinueOnErrorEnabled; }
        }

        public bool IsCtsAutoLeakCheckEnabled
        {
            get { return DataModel.IsCtsAutoLeakCheckEnabled; }
        }

        public bool IsFixedCEnabled
        {
            get { return DataModel.IsFixedCEnabled; }
        }

        public bool IsFixedDEnabled
        {
            get { return DataModel.IsFixedDEnabled; }
        }

        public bool IsIdleHeatingSequential
        {
            get { return DataModel.IsIdleHeatingSequential; }
        }

        public bool IsIntStdBleed
        {
            get { return DataModel.IsIntStdBleed; }
        }

        public bool IsLegacyHardware
        {
            get { return DataModel.IsLegacyHardware; }
        }

        public bool IsRealTimeEnabled
        {
            get { return DataModel.IsRealTimeEnabled; }
        }

        public bool IsSixLTrayEnabled
        {
            get { return DataModel.IsSixLTrayEnabled; }
        }

        public bool IsStep18Enabled
        {
            get { return DataModel.IsStep18Enabled; }
        }

        public bool IsVolumeMaskEnabled
        {
            get { return DataModel.IsVolumeMaskEnabled; }
        }

        /// <summary>
        /// Tray positions are ints passed through without bounds checks, so callers should not
        /// assume they fall inside any tray's range.
        /// </summary>
        public int LastTrayAPosition
        {
            get { return DataModel.LastTrayAPosition; }
        }

        public int LastTrayBPosition
        {
            get { return DataModel.LastTrayBPosition; }
        }

        public byte LowFlowPVStartingDAC
        {
            get { return DataModel.LowFlowPVStartingDAC; }
        }

        public byte M1M2FlowPVStartingDAC
        {
            get { return DataModel.M1M2FlowPVStartingDAC; }
        }

        public bool MonitorSampleXferLineSafetyTrips
        {
            get { return DataModel.MonitorSampleXferLineSafetyTrips; }
        }

        public OvenTypes OvenType
        {
            get { return DataModel.OvenType; }
        }

        public double ReservoirCutoff
        {
            get { return DataModel.ReservoirCutoff; }
        }

        public VolumeTypes ReservoirVolumeType
        {
            get { return DataModel.ReservoirVolumeType; }
        }

        public double RTEvacPreFlushDuration
        {
            get { return DataModel.RTEvacPreFlushDuration; }
        }

        public double RTSamplingDuration
        {
            get { return DataModel.RTSamplingDuration; }
        }

        public int RunCurrentX
        {
            get { return DataModel.RunCurrentX; }
        }

        public int RunCurrentY
        {
            get { return DataModel.RunCurrentY; }
        }

        public byte SampleFlowPVStartingDAC
        {
            get { return DataModel.SampleFlowPVStartingDAC; }
        }

        /// <summary>
        /// TrayA and TrayB return the E7650 TrayOptions exactly as the model holds them.
        /// </summary>
        public TrayOptions TrayA
        {
            get { return DataModel.TrayA; }
        }

        public TrayOptions TrayB
        {
            get { return DataModel.TrayB; }
        }

        /// <summary>
        /// One int per container size or position type (125 ml, 1400 ml with its Tov and oven
        /// variants, 20 ml and so on), returned without conversion or limits.
        /// </summary>
        public int ZAxis125ml
        {
            get { return DataModel.ZAxis125ml; }
        }

        public int ZAxis1400ml
        {
            get { return DataModel.ZAxis1400ml; }
        }

        public int ZAxis1400mlTov
        {
            get { return DataModel.ZAxis1400mlTov; }
        }

        public int ZAxis1400mlTovOven
        {
            get { return DataModel.ZAxis1400mlTovOven; }
        }

        public int ZAxis20ml
        {
            get { return DataModel.ZAxis20ml; }
        }

        public int ZAxis250ml
        {
            get { return DataModel.ZAxis250ml; }
        }

        public int ZAxis40ml
        {
            get { return DataModel.ZAxis40ml; }
        }

        public int ZAxis500ml
        {
            get { return DataModel.ZAxis500ml; }
        }

        public int ZAxis50mlHDS
        {
            get { return DataModel.ZAxis50mlHDS; }
        }

        public int ZAxis60ml
        {
            get { return DataModel.ZAxis60ml; }
        }

        public int ZAxisF1
        {
            get { return DataModel.ZAxisF1; }
        }

        public int ZAxisFixedCD
        {
            get { return DataModel.ZAxisFixedCD; }
        }

        public int ZAxisNoSample
        {
            get { return DataModel.ZAxisNoSample; }
        }

        /// <summary>
        /// Because the class implements IConfigurationModel and IConfiguration, any setting added
        /// to either interface needs a matching getter here for this class to compile.
        /// </summary>
        public int ZAxisOven
        {
            get { return DataModel.ZAxisOven; }
        }

        #endregion Properties 
    }
}
