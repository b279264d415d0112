/*
 * Holds one instrument's configuration as a bindable, serializable model: stored settings with
 * change-notifying setters, plus computed properties derived from the inlet and E7200 settings.
 * Setters go through SetProperty and, when it reports a change, raise extra notifications for the
 * computed properties that depend on the changed value, so bound views refresh them. Computed
 * properties carry XmlIgnore, so the XML form holds only stored settings. SetDefaultValues resets
 * the base class first and then this class's settings, and adds method and flow DAC defaults for
 * the CTS variants. Copies come either from the IConfigurationModel constructor or from
 * ShallowClone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Belrador.Common.Enums;
using Belrador.Common.Extensions;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using Belrador.MVVM.Attributes;
using Belrador.MVVM.Models;

namespace BelraRa.Modules.Configuration.Models
{
    [Serializable]
    public class ConfigurationModel : ConfigurationBase, IConfigurationModel, IFileModel<ConfigurationModel>
    {
        /// <summary>
        /// Each backing field is written through its property's SetProperty so that changes notify,
        /// except _DefaultMethod, which SetCTSDefaults writes directly.
        /// </summary>
        private double _AcceptableMinSampleVolumePercentage;
        private BackplaneTypes _BackplaneType;
        private BypassValveTypes _BypassValveType;
        private byte _C2C2FFlowPVStartingDAC;
        private byte _C2FC2SFlowPVStartingDAC;
        private byte _CalStdFlowPVStartingDAC;
        private MethodTypes _DefaultMethod;
        private E7200Types _E7200Value;
        private E7650Types _E7650Value;
        private ExtensionTypes _ExtensionValue;
        private double _GCWaitTimeOut;
        private byte _HeliumFlowPVStartingDAC;
        private byte _HighFlowPVStartingDAC;
        private double _InjectionStabilizationDelayDuration;
        private double _InjFocuserDuration;
        private InletTypes _InletFourValue;
        private InletTypes _InletOneValue;
        private InletTypes _InletThreeValue;
        private InletTypes _InletTwoValue;
        private string _InstrumentID;
        private double _InstrumentVolume;
        private byte _IntStdFlowPVStartingDAC;
        private bool _Is7650F1BakeFlushEnabled;
        private bool _IsContinueOnErrorEnabled;
        private bool _IsCtsAutoLeakCheckEnabled;
        private bool _IsIdleHeatingSequential;
        private bool _IsIntStdBleed;
        private bool _IsLegacyHardware;
        private bool _IsRealTimeEnabled;
        private bool _IsStep18Enabled;
        private bool _IsVolumeMaskEnabled;
        private byte _LowFlowPVStartingDAC;
        private byte _M1M2FlowPVStartingDAC;
        private bool _MonitorSampleXferLineSafetyTrips;
        private double _ReservoirCutoff;
        private VolumeTypes _ReservoirVolumeType;
        private double _RTEvacPreFlushDuration;
        private double _RTSamplingDuration;
        private byte _SampleFlowPVStartingDAC;

        //Default Constructor
        public ConfigurationModel()
        {
        }

        //Constructor for Cloning Purposes
        internal ConfigurationModel(IConfigurationModel copyFrom)
        {
            // Copies values from copyFrom onto this instance through ClassCopyUtil. Unlike
            // ShallowClone, the source only needs to implement IConfigurationModel.
            Belrador.Common.Utils.ClassCopyUtil.CopyFromOther(copyFrom, this);
        }

        #region Properties

        public double AcceptableMinSampleVolumePercentage
        {
            get { return _AcceptableMinSampleVolumePercentage; }
            set { SetProperty(ref _AcceptableMinSampleVolumePercentage, value); }
        }

        /// <summary>
        /// Computed on each read by an extension method over this model, with no backing field. It
        /// refreshes in bindings only when an inlet setter raises its name.
        /// </summary>
        [XmlIgnore]
        [PublishIgnore]
        public bool Has7016D => this.IsAnyInletA7016D();

        [XmlIgnore]
        [PublishIgnore]
        public bool Has7032D => this.IsAnyInletA7032D();

        [XmlIgnore]
        [PublishIgnore]
        public bool Has7410 => this.IsAnyInletA7410();

        [XmlIgnore]
        [PublishIgnore]
        public bool Has7650 => this.IsAnyInletA7650();

        /// <summary>
        /// Depends on E7200Value, and the E7200Value setter is the only one in this class that
        /// raises HasLoopValve.
        /// </summary>
        [XmlIgnore]
        [PublishIgnore]
        public bool HasLoopValve => IConfigurationModelExtensions.HasLoopValve(this);

        [XmlIgnore]
        [PublishIgnore]
        public bool HasTower => this.IsAnyInletATower();

        [XmlIgnore]
        [PublishIgnore]
        public bool HasTowerOrAny7032 => this.IsAnyInletATowerOrAny7032();

        public BackplaneTypes BackplaneType
        {
            get { return _BackplaneType; }
            set { SetProperty(ref _BackplaneType, value); }
        }

        public BypassValveTypes BypassValveType
        {
            get { return _BypassValveType; }
            set { SetProperty(ref _BypassValveType, value); }
        }

        public byte CalStdFlowPVStartingDAC
        {
            get { return _CalStdFlowPVStartingDAC; }
            set { SetProperty(ref _CalStdFlowPVStartingDAC, value); }
        }

        public byte C2C2FFlowPVStartingDAC
        {
            get { return _C2C2FFlowPVStartingDAC; }
            set { SetProperty(ref _C2C2FFlowPVStartingDAC, value); }
        }

        public byte C2FC2SFlowPVStartingDAC
        {
            get { return _C2FC2SFlowPVStartingDAC; }
            set { SetProperty(ref _C2FC2SFlowPVStartingDAC, value); }
        }

        public MethodTypes DefaultMethod
        {
            get { return _DefaultMethod; }
            set { SetProperty(ref _DefaultMethod, value); }
        }

        public E7200Types E7200Value
        {
            get => _E7200Value;
            set
            {
                // SetProperty's result gates the extra notification, so assigning the same value
                // again raises nothing for HasLoopValve.
                if (SetProperty(ref _E7200Value, value))
                {
                    RaisePropertyChanged(nameof(HasLoopValve));
                }
            }
        }

        public E7650Types E7650Value
        {
            get { return _E7650Value; }
            set { SetProperty(ref _E7650Value, value); }
        }

        /// <summary>
        /// Callers get a compiler warning, and SetDefaultValues never assigns this property; the
        /// default method lives in DefaultMethod instead.
        /// </summary>
        [Obsolete("The 'ExtensionValue' property has been deprecated.  Please use 'DefaultMethod' property instead")]
        public ExtensionTypes ExtensionValue
        {
            get { return _ExtensionValue; }
            set { SetProperty(ref _ExtensionValue, value); }
        }

        public double GCWaitTimeOut
        {
            get { return _GCWaitTimeOut; }
            set { SetProperty(ref _GCWaitTimeOut, value); }
        }

        public byte HeliumFlowPVStartingDAC
        {
            get { return _HeliumFlowPVStartingDAC; }
            set { SetProperty(ref _HeliumFlowPVStartingDAC, value); }
        }

        public byte HighFlowPVStartingDAC
        {
            get { return _HighFlowPVStartingDAC; }
            set { SetProperty(ref _HighFlowPVStartingDAC, value); }
        }

        public double InjectionStabilizationDelayDuration
        {
            get { return _InjectionStabilizationDelayDuration; }
            set { SetProperty(ref _InjectionStabilizationDelayDuration, value); }
        }

        public double InjFocuserDuration
        {
            get { return _InjFocuserDuration; }
            set { SetProperty(ref _InjFocuserDuration, value); }
        }

        public InletTypes InletFourValue
        {
            get => _InletFourValue;
            set
            {
                // Inlet four refreshes only its display name and raises none of the Has*
                // properties.
                if (SetProperty(ref _InletFourValue, value))
                {
                    RaisePropertyChanged(nameof(InletFourValueDisplayName));
                }
            }
        }

        /// <summary>
        /// The display text is derived on each read, so a bound label updates only through the
        /// notification raised in the InletFourValue setter.
        /// </summary>
        [XmlIgnore]
        [PublishIgnore]
        public string InletFourValueDisplayName => InletFourValue.GetDisplayName();

        public InletTypes InletOneValue
        {
            get => _InletOneValue;
            set
            {
                // Inlet one raises the widest set, all six inlet-based Has* properties. These
                // lists have to stay in step with the extension methods behind those properties,
                // or bindings will show stale values.
                if (SetProperty(ref _InletOneValue, value))
                {
                    RaisePropertyChanged(nameof(InletOneValueDisplayName));
                    RaisePropertyChanged(nameof(Has7650));
                    RaisePropertyChanged(nameof(Has7410));
                    RaisePropertyChanged(nameof(Has7016D));
                    RaisePropertyChanged(nameof(Has7032D));
                    RaisePropertyChanged(nameof(HasTower));
                    RaisePropertyChanged(nameof(HasTowerOrAny7032));
                }
            }
        }

        [XmlIgnore]
        [PublishIgnore]
        public string InletOneValueDisplayName => InletOneValue.GetDisplayName();

        public InletTypes InletThreeValue
        {
            get => _InletThreeValue;
            set
            {
                // Inlet three refreshes Has7016D, HasTower and HasTowerOrAny7032 only; Has7650,
                // Has7410 and Has7032D are not raised from here.
                if (SetProperty(ref _InletThreeValue, value))
                {
                    RaisePropertyChanged(nameof(InletThreeValueDisplayName));
                    RaisePropertyChanged(nameof(Has7016D));
                    RaisePropertyChanged(nameof(HasTower));
                    RaisePropertyChanged(nameof(HasTowerOrAny7032));
                }
            }
        }

        [XmlIgnore]
        [PublishIgnore]
        public string InletThreeValueDisplayName => InletThreeValue.GetDisplayName();

        public InletTypes InletTwoValue
        {
            get => _InletTwoValue;
            set
            {
                // Inlet two refreshes Has7016D, Has7032D, HasTower and HasTowerOrAny7032, but not
                // Has7650 or Has7410.
                if (SetProperty(ref _InletTwoValue, value))
                {
                    RaisePropertyChanged(nameof(InletTwoValueDisplayName));
                    RaisePropertyChanged(nameof(Has7016D));
                    RaisePropertyChanged(nameof(Has7032D));
                    RaisePropertyChanged(nameof(HasTower));
                    RaisePropertyChanged(nameof(HasTowerOrAny7032));
                }
            }
        }

        [XmlIgnore]
        [PublishIgnore]
        public string InletTwoValueDisplayName => InletTwoValue.GetDisplayName();

        /// <summary>
        /// Marked PublishIgnore but not XmlIgnore, so unlike the computed properties it still
        /// appears in the XML form.
        /// </summary>
        [PublishIgnore]
        public string InstrumentID
        {
            get { return _InstrumentID; }
            set { SetProperty(ref _InstrumentID, value); }
        }

        public double InstrumentVolume
        {
            get { return _InstrumentVolume; }
            set { SetProperty(ref _InstrumentVolume, value); }
        }

        public byte IntStdFlowPVStartingDAC
        {
            get { return _IntStdFlowPVStartingDAC; }
            set { SetProperty(ref _IntStdFlowPVStartingDAC, value); }
        }

        public bool Is7650F1BakeFlushEnabled
        {
            get { return _Is7650F1BakeFlushEnabled; }
            set { SetProperty(ref _Is7650F1BakeFlushEnabled, value); }
        }

        public bool IsContinueOnErrorEnabled
        {
            get { return _IsContinueOnErrorEnabled; }
            set { SetProperty(ref _IsContinueOnErrorEnabled, value); }
        }

        public bool IsCtsAutoLeakCheckEnabled
        {
            get { return _IsCtsAutoLeakCheckEnabled; }
            set { SetProperty(ref _IsCtsAutoLeakCheckEnabled, value); }
        }

        public bool IsIdleHeatingSequential
        {
            get { return _IsIdleHeatingSequential; }
            set { SetProperty(ref _IsIdleHeatingSequential, value); }
        }

        public bool IsIntStdBleed
        {
            get { return _IsIntStdBleed; }
            set { SetProperty(ref _IsIntStdBleed, value); }
        }

        public bool IsLegacyHardware
        {
            get { return _IsLegacyHardware; }
            set { SetProperty(ref _IsLegacyHardware, value); }
        }

        public bool IsRealTimeEnabled
        {
            get { return _IsRealTimeEnabled; }
            set { SetProperty(ref _IsRealTimeEnabled, value); }
        }

        /// <summary>
        /// No setter in this class raises a notification for this property or for LastTrayAPosition
        /// and LastTrayBPosition, so bindings see new values only when they read again.
        /// </summary>
        [XmlIgnore]
        [PublishIgnore]
        public bool IsSixLTrayEnabled => IConfigurationModelExtensions.IsSixLTrayEnabled(this);

        public bool IsStep18Enabled
        {
            get { return _IsStep18Enabled; }
            set { SetProperty(ref _IsStep18Enabled, value); }
        }

        public bool IsVolumeMaskEnabled
        {
            get { return _IsVolumeMaskEnabled; }
            set { SetProperty(ref _IsVolumeMaskEnabled, value); }
        }

        [XmlIgnore]
        [PublishIgnore]
        public int LastTrayAPosition => this.GetLastTrayAPosition();

        [XmlIgnore]
        [PublishIgnore]
        public int LastTrayBPosition => this.GetLastTrayBPosition();

        public byte LowFlowPVStartingDAC
        {
            get { return _LowFlowPVStartingDAC; }
            set { SetProperty(ref _LowFlowPVStartingDAC, value); }
        }

        public byte M1M2FlowPVStartingDAC
        {
            get { return _M1M2FlowPVStartingDAC; }
            set { SetProperty(ref _M1M2FlowPVStartingDAC, value); }
        }

        public bool MonitorSampleXferLineSafetyTrips
        {
            get { return _MonitorSampleXferLineSafetyTrips; }
            set { SetProperty(ref _MonitorSampleXferLineSafetyTrips, value); }
        }

        public double ReservoirCutoff
        {
            get { return _ReservoirCutoff; }
            set { SetProperty(ref _ReservoirCutoff, value); }
        }

        public VolumeTypes ReservoirVolumeType
        {
            get { return _ReservoirVolumeType; }
            set { SetProperty(ref _ReservoirVolumeType, value); }
        }

        public double RTEvacPreFlushDuration
        {
            get { return _RTEvacPreFlushDuration; }
            set { SetProperty(ref _RTEvacPreFlushDuration, value); }
        }

        public double RTSamplingDuration
        {
            get { return _RTSamplingDuration; }
            set { SetProperty(ref _RTSamplingDuration, value); }
        }

        public byte SampleFlowPVStartingDAC
        {
            get { return _SampleFlowPVStartingDAC; }
            set { SetProperty(ref _SampleFlowPVStartingDAC, value); }
        }

        #endregion

        /// <summary>
        /// Maps a slot position to the stored inlet type; for example, Three returns
        /// InletThreeValue. Empty, and any value outside One to Four, returns InletTypes.Error
        /// instead of throwing.
        /// </summary>
        public InletTypes GetInletValue(InletPositionTypes position)
        {
            switch (position)
            {
                case InletPositionTypes.Empty:
                    return InletTypes.Error;
                case InletPositionTypes.One:
                    return InletOneValue;
                case InletPositionTypes.Two:
                    return InletTwoValue;
                case InletPositionTypes.Three:
                    return InletThreeValue;
                case InletPositionTypes.Four:
                    return InletFourValue;
                default:
                    return InletTypes.Error;
            }
        }

        /// <summary>
        /// The parameterless reset assumes the Is7200Cts variant, so DefaultMethod becomes EPA_TO15
        /// and every flow StartingDAC becomes 90.
        /// </summary>
        public override void SetDefaultValues()
        {
            SetDefaultValues(E7200Types.Is7200Cts);
        }

        /// <summary>
        /// Calls base.SetDefaultValues first so that the assignments below take effect after any
        /// base defaults. Every value goes through its property setter, so each change raises
        /// notifications, including the Has* refreshes from the inlet setters.
        /// </summary>
        public void SetDefaultValues(E7200Types e7200Type)
        {
            base.SetDefaultValues();

            InstrumentID = string.Empty;

            InletOneValue = InletTypes.SingleCan;
            InletTwoValue = InletTypes.SingleCan;
            InletThreeValue = InletTypes.SingleCan;
            InletFourValue = InletTypes.SingleCan;

            // Only the three CTS variants get method and DAC defaults, and any other e7200Type
            // leaves DefaultMethod and the flow DACs at their current values. The argument only
            // chooses these defaults; E7200Value itself is not assigned here.
            switch (e7200Type)
            {
                case E7200Types.Is7200Cts:
                case E7200Types.Is7200CtsC2:
                case E7200Types.Is7200CtsC117:
                    SetCTSDefaults(e7200Type);
                    break;
                default:
                    break;
            }

            E7650Value = E7650Types.Millionaire;
            // IsFixedCEnabled, IsFixedDEnabled and GCType are base-class members, reset here after
            // the base call.
            IsFixedCEnabled = false;
            IsFixedDEnabled = false;
            GCType = GCType.Agilent6890;
            IsVolumeMaskEnabled = false;
            ReservoirCutoff = 2.0;
            IsContinueOnErrorEnabled = false;
            AcceptableMinSampleVolumePercentage = 50.0;
            GCWaitTimeOut = 30.0;
            InjectionStabilizationDelayDuration = 0.2;
            IsCtsAutoLeakCheckEnabled = false;
            IsIntStdBleed = false;
            RTEvacPreFlushDuration = 3.0;
            RTSamplingDuration = 60.0;
            // The default backplane is v253, the last entry in BackplaneOptionCollection, and the
            // default bypass valve is DC, the second of its two options.
            BackplaneType = BackplaneTypes.v253;
            ReservoirVolumeType = VolumeTypes.Reservoir1L;
            IsIdleHeatingSequential = false;
            BypassValveType = BypassValveTypes.DC;
        }

        /// <summary>
        /// MemberwiseClone copies every field as it stands, so any reference-typed field in the
        /// clone points to the same object as in the original, and no constructor runs for the
        /// clone. Strings such as InstrumentID are shared, and strings cannot be changed in place.
        /// </summary>
        public ConfigurationModel ShallowClone()
        {
            return (ConfigurationModel)MemberwiseClone();
        }

        /// <summary>
        /// Picks the method from the variant: Is7200Cts gives EPA_TO15, Is7200CtsC2 gives EPA_TO14A
        /// and Is7200CtsC117 gives EPA_TO17. Any other value leaves it unchanged.
        /// </summary>
        private void SetCTSDefaults(E7200Types e7200Type)
        {
            switch (e7200Type)
            {
                case E7200Types.Is7200Cts:
                    // Writes the backing field directly, bypassing SetProperty, so this reset
                    // raises no DefaultMethod change notification.
                    _DefaultMethod = MethodTypes.EPA_TO15;
                    break;
                case E7200Types.Is7200CtsC2:
                    _DefaultMethod = MethodTypes.EPA_TO14A;
                    break;
                case E7200Types.Is7200CtsC117:
                    _DefaultMethod = MethodTypes.EPA_TO17;
                    break;
            }

            // Every flow StartingDAC setting gets the same value, 90, through its setter, and the
            // byte type limits these settings to 0 through 255.
            LowFlowPVStartingDAC = 90;
            M1M2FlowPVStartingDAC = 90;
            HighFlowPVStartingDAC = 90;
            CalStdFlowPVStartingDAC = 90;
            HeliumFlowPVStartingDAC = 90;
            IntStdFlowPVStartingDAC = 90;
            SampleFlowPVStartingDAC = 90;
            C2C2FFlowPVStartingDAC = 90;
            C2FC2SFlowPVStartingDAC = 90;
        }
    }
}
