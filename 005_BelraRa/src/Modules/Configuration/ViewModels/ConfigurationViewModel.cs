/*
 * Exposes a ConfigurationModel to the view property by property and keeps dependent settings
 * consistent as values change. Reads and writes pass straight through to the current Model. Change
 * notices arrive from a ConfigurationPub in Publisher_PropertyChanged, which marks the document
 * unsaved and re-raises them on the view model. ConfigurationViewModel_PropertyChanged then
 * applies the cross-field rules: pairing inlets, clearing tray B, and dropping inlets the selected
 * E7200 type cannot use. Hide-behavior publishers and OverrideSettings.Current visibility flags
 * are updated from the same handlers, and Refresh replays all of them at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Belrador.Common.Enums;
using Belrador.Common.Modules.HideBehavior.Unfiltered;
using Belrador.Common.Modules.Method.Models;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.MVVM.Models;
using Belrador.MVVM.ViewModels;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Infrastructure.Utils;
using BelraRa.Modules.Configuration.Collections;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Override;
using Diagnostics = System.Diagnostics;

namespace BelraRa.Modules.Configuration.ViewModels
{
    public class ConfigurationViewModel : IOViewModelBase<ConfigurationModel>, IConfigurationModel, IConfiguration, IRefreshable
    {
        #region Fields 

        /// <summary>
        /// Sends the extension string of DefaultMethod to listeners whenever the default method
        /// changes or Refresh runs.
        /// </summary>
        private DefaultMethodChangedPublisher _DefaultMethodChangedPublisher;
        /// <summary>
        /// The hide-behavior publishers are created only by the event-aggregator constructor, so
        /// every method that uses them guards against null for instances built without one.
        /// </summary>
        private HideBehaviorUnfilteredPublisher<E7200Types> _E7200ValueHideBehaviorPublisher;
        private HideBehaviorUnfilteredPublisher<InletTypes> _InletOneHideBehaviorPublisher;
        private HideBehaviorUnfilteredPublisher<InletTypes> _InletThreeHideBehaviorPublisher;
        private HideBehaviorUnfilteredPublisher<InletTypes> _InletTwoHideBehaviorPublisher;
        private HideBehaviorUnfilteredPublisher<bool> _IsRealTimeEnabledHideBehaviorPublisher;
        private ConfigurationModel _Model;
        /// <summary>
        /// Relays the Model's change notices into Publisher_PropertyChanged; the Model setter
        /// restarts it on each new Model instance.
        /// </summary>
        private ConfigurationPub _Publisher;
        private HideBehaviorUnfilteredPublisher<TrayOptions> _TrayAHideBehaviorPublisher;
        /// <summary>
        /// Guard so Dispose releases subscriptions and the publisher only once, however many times
        /// it is called.
        /// </summary>
        private bool _Disposed;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Runs Initialize with a null event aggregator, so no hide-behavior publishers exist and
        /// all hide publishing becomes a no-op.
        /// </summary>
        public ConfigurationViewModel() : base()
        {
            if (IsDesignTime) { InitializeForDesignTime(); }
            else Initialize();
        }

        /// <summary>
        /// Hide-behavior publishers are built before Initialize because Initialize subscribes to
        /// events, and later handlers expect the publishers to be ready.
        /// </summary>
        public ConfigurationViewModel(Prism.Events.IEventAggregator eventAggregator)
        {
            if (IsDesignTime) return;

            InitializeHideBehaviorPublishers(eventAggregator);
            Initialize(eventAggregator);
        }

        #endregion Constructors

        #region Properties

        public double AcceptableMinSampleVolumePercentage
        {
            get { return Model.AcceptableMinSampleVolumePercentage; }
            set { Model.AcceptableMinSampleVolumePercentage = value; }
        }

        public BackplaneTypes BackplaneType
        {
            get { return Model.BackplaneType; }
            set { Model.BackplaneType = value; }
        }

        public BypassValveTypes BypassValveType
        {
            get { return Model.BypassValveType; }
            set { Model.BypassValveType = value; }
        }

        /// <summary>
        /// Computed from DefaultMethod on each read and has no backing value;
        /// Publisher_PropertyChanged raises a change for it whenever DefaultMethod changes.
        /// </summary>
        public byte CalibratedM1M2DAC { get => M1M2DACHelper.GetDAC(DefaultMethod); }

        public byte CalStdFlowPVStartingDAC
        {
            get { return Model.CalStdFlowPVStartingDAC; }
            set { Model.CalStdFlowPVStartingDAC = value; }
        }

        public byte C2C2FFlowPVStartingDAC
        {
            get { return Model.C2C2FFlowPVStartingDAC; }
            set { Model.C2C2FFlowPVStartingDAC = value; }
        }

        public byte C2FC2SFlowPVStartingDAC
        {
            get { return Model.C2FC2SFlowPVStartingDAC; }
            set { Model.C2FC2SFlowPVStartingDAC = value; }
        }

        public Data.Enums.MethodTypes DefaultMethod
        {
            get { return Model.DefaultMethod; }
            set { Model.DefaultMethod = value; }
        }

        public bool DontTurnOff4way2wayValves
        {
            get { return Model.DontTurnOff4way2wayValves; }
            set { Model.DontTurnOff4way2wayValves = value; }
        }

        public E7200Types E7200Value
        {
            get { return Model.E7200Value; }
            set { Model.E7200Value = value; }
        }

        public GCType GCType
        {
            get { return Model.GCType; }
            set { Model.GCType = value; }
        }

        public double GCWaitTimeOut
        {
            get { return Model.GCWaitTimeOut; }
            set { Model.GCWaitTimeOut = value; }
        }

        public bool Has7016D { get => Model.Has7016D; }

        public bool Has7032D { get => Model.Has7032D; }

        public bool Has7410 { get => Model.Has7410; }

        public bool Has7650 { get => Model.Has7650; }

        public bool HasLoopValve { get => Model.HasLoopValve; }

        public bool HasTower { get => Model.HasTower; }

        public bool HasTowerOrAny7032 { get => Model.HasTowerOrAny7032; }

        public byte HeliumFlowPVStartingDAC
        {
            get { return Model.HeliumFlowPVStartingDAC; }
            set { Model.HeliumFlowPVStartingDAC = value; }
        }

        public byte HighFlowPVStartingDAC
        {
            get { return Model.HighFlowPVStartingDAC; }
            set { Model.HighFlowPVStartingDAC = value; }
        }

        public double InjectionStabilizationDelayDuration
        {
            get { return Model.InjectionStabilizationDelayDuration; }
            set { Model.InjectionStabilizationDelayDuration = value; }
        }

        public double InjFocuserDuration
        {
            get { return Model.InjFocuserDuration; }
            set { Model.InjFocuserDuration = value; }
        }

        public InletOptionCollections InletCollectionViews { get; private set; }

        public InletTypes InletFourValue
        {
            get { return Model.InletFourValue; }
            set { Model.InletFourValue = value; }
        }

        public string InletFourValueDisplayName { get => Model.InletFourValueDisplayName; }

        public InletTypes InletOneValue
        {
            get { return Model.InletOneValue; }
            set { Model.InletOneValue = value; }
        }

        public string InletOneValueDisplayName { get => Model.InletOneValueDisplayName; }

        public InletTypes InletThreeValue
        {
            get { return Model.InletThreeValue; }
            set { Model.InletThreeValue = value; }
        }

        public string InletThreeValueDisplayName { get => Model.InletThreeValueDisplayName; }

        public InletTypes InletTwoValue
        {
            get { return Model.InletTwoValue; }
            set { Model.InletTwoValue = value; }
        }

        public string InletTwoValueDisplayName { get => Model.InletTwoValueDisplayName; }

        public string InstrumentID
        {
            get { return Model.InstrumentID; }
            set { Model.InstrumentID = value; }
        }

        public double InstrumentVolume
        {
            get { return Model.InstrumentVolume; }
            set { Model.InstrumentVolume = value; }
        }

        public bool IsContinueOnErrorEnabled
        {
            get { return Model.IsContinueOnErrorEnabled; }
            set { Model.IsContinueOnErrorEnabled = value; }
        }

        public bool IsCtsAutoLeakCheckEnabled
        {
            get { return Model.IsCtsAutoLeakCheckEnabled; }
            set { Model.IsCtsAutoLeakCheckEnabled = value; }
        }
        
        public bool IsFixedDEnabled
        {
            get { return Model.IsFixedDEnabled; }
            set { Model.IsFixedDEnabled = value; }
        }

        public byte IntStdFlowPVStartingDAC
        {
            get { return Model.IntStdFlowPVStartingDAC; }
            set { Model.IntStdFlowPVStartingDAC = value; }
        }

        public bool Is7650F1BakeFlushEnabled
        {
            get { return Model.Is7650F1BakeFlushEnabled; }
            set { Model.Is7650F1BakeFlushEnabled = value; }
        }

        public bool IsFixedCEnabled
        {
            get { return Model.IsFixedCEnabled; }
            set { Model.IsFixedCEnabled = value; }
        }

        public bool IsIdleHeatingSequential
        {
            get { return Model.IsIdleHeatingSequential; }
            set { Model.IsIdleHeatingSequential = value; }
        }

        /// <summary>
        /// Always false; the handlers still raise change notices for it after E7200 and inlet
        /// changes.
        /// </summary>
        public bool IsInjFocuserDurationVisible { get => false; }

        public bool IsIntStdBleed
        {
            get { return Model.IsIntStdBleed; }
            set { Model.IsIntStdBleed = value; }
        }

        public bool IsLegacyHardware
        {
            get { return Model.IsLegacyHardware; }
            set { Model.IsLegacyHardware = value; }
        }
        public bool IsRealTimeEnabled
        {
            get { return Model.IsRealTimeEnabled; }
            set { Model.IsRealTimeEnabled = value; }
        }

        public bool IsSixLTrayEnabled { get => Model.IsSixLTrayEnabled; }

        public bool IsStep18Enabled
        {
            get { return Model.IsStep18Enabled; }
            set { Model.IsStep18Enabled = value; }
        }

        public bool IsVolumeMaskEnabled
        {
            get { return Model.IsVolumeMaskEnabled; }
            set { Model.IsVolumeMaskEnabled = value; }
        }

        public int LastTrayAPosition { get => Model.LastTrayAPosition; }

        public int LastTrayBPosition { get => Model.LastTrayBPosition; }

        public byte LowFlowPVStartingDAC
        {
            get { return Model.LowFlowPVStartingDAC; }
            set { Model.LowFlowPVStartingDAC = value; }
        }

        public byte M1M2FlowPVStartingDAC
        {
            get { return Model.M1M2FlowPVStartingDAC; }
            set { Model.M1M2FlowPVStartingDAC = value; }
        }

        public bool MonitorSampleXferLineSafetyTrips
        {
            get { return Model.MonitorSampleXferLineSafetyTrips; }
            set { Model.MonitorSampleXferLineSafetyTrips = value; }
        }

        public OvenTypes OvenType
        {
            get { return Model.OvenType; }
            set { Model.OvenType = value; }
        }

        public double ReservoirCutoff
        {
            get { return Model.ReservoirCutoff; }
            set { Model.ReservoirCutoff = value; }
        }

        public VolumeTypes ReservoirVolumeType
        {
            get { return Model.ReservoirVolumeType; }
            set { Model.ReservoirVolumeType = value; }
        }

        public double RTEvacPreFlushDuration
        {
            get { return Model.RTEvacPreFlushDuration; }
            set { Model.RTEvacPreFlushDuration = value; }
        }

        public double RTSamplingDuration
        {
            get { return Model.RTSamplingDuration; }
            set { Model.RTSamplingDuration = value; }
        }

        public int RunCurrentX
        {
            get { return Model.RunCurrentX; }
            set { Model.RunCurrentX = value; }
        }

        public int RunCurrentY
        {
            get { return Model.RunCurrentY; }
            set { Model.RunCurrentY = value; }
        }

        public byte SampleFlowPVStartingDAC
        {
            get { return Model.SampleFlowPVStartingDAC; }
            set { Model.SampleFlowPVStartingDAC = value; }
        }

        public TrayOptions TrayA
        {
            get { return Model.TrayA; }
            set { Model.TrayA = value; }
        }

        public Dictionary<TrayOptions, string> TrayAPairs { get; private set; }

        public TrayOptions TrayB
        {
            get { return Model.TrayB; }
            set { Model.TrayB = value; }
        }

        public Dictionary<TrayOptions, string> TrayBPairs { get; private set; }

        public int ZAxis125ml
        {
            get { return Model.ZAxis125ml; }
            set { Model.ZAxis125ml = value; }
        }

        public int ZAxis1400ml
        {
            get { return Model.ZAxis1400ml; }
            set { Model.ZAxis1400ml = value; }
        }

        public int ZAxis1400mlTov
        {
            get { return Model.ZAxis1400mlTov; }
            set { Model.ZAxis1400mlTov = value; }
        }

        public int ZAxis1400mlTovOven
        {
            get { return Model.ZAxis1400mlTovOven; }
            set { Model.ZAxis1400mlTovOven = value; }
        }

        public int ZAxis20ml
        {
            get { return Model.ZAxis20ml; }
            set { Model.ZAxis20ml = value; }
        }

        public int ZAxis250ml
        {
            get { return Model.ZAxis250ml; }
            set { Model.ZAxis250ml = value; }
        }

        public int ZAxis40ml
        {
            get { return Model.ZAxis40ml; }
            set { Model.ZAxis40ml = value; }
        }

        public int ZAxis500ml
        {
            get { return Model.ZAxis500ml; }
            set { Model.ZAxis500ml = value; }
        }

        public int ZAxis50mlHDS
        {
            get { return Model.ZAxis50mlHDS; }
            set { Model.ZAxis50mlHDS = value; }
        }

        public int ZAxis60ml
        {
            get { return Model.ZAxis60ml; }
            set { Model.ZAxis60ml = value; }
        }

        public int ZAxisF1
        {
            get { return Model.ZAxisF1; }
            set { Model.ZAxisF1 = value; }
        }

        public int ZAxisFixedCD
        {
            get { return Model.ZAxisFixedCD; }
            set { Model.ZAxisFixedCD = value; }
        }

        public int ZAxisNoSample
        {
            get { return Model.ZAxisNoSample; }
            set { Model.ZAxisNoSample = value; }
        }

        public int ZAxisOven
        {
            get { return Model.ZAxisOven; }
            set { Model.ZAxisOven = value; }
        }

        /// <summary>
        /// All pass-through properties read this field, so it must be set before any of them is
        /// used; Initialize and InitializeForDesignTime assign it first.
        /// </summary>
        protected override ConfigurationModel Model
        {
            get
            {
                return _Model;
            }
            set
            {
                // The publisher is stopped before the swap and started with the new instance, so
                // it never keeps reporting for a replaced model. When _Publisher is null, as
                // during Dispose, only the field changes.
                _Publisher?.StopPublishing();
                _Model = value;
                _Publisher?.StartPublishing(value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines if the default file exists.
        /// </summary>
        /// <returns>
        /// A value indicating whether or not the default file exist.
        /// </returns>
        public new bool DoesDefaultFileExist()
        {
            return base.DoesDefaultFileExist();
        }

        /// <summary>
        /// Replays every derived effect for the current values without waiting for a change:
        /// republishes the model, republishes each hide-behavior value, re-announces the default
        /// method and re-applies override visibility for all three inlets.
        /// </summary>
        public void Refresh()
        {
            // Uses _Publisher without a null check, so it relies on construction through
            // Initialize and on no earlier Dispose.
            _Publisher.RepublishAll();

            PublishE7200TypeHideItems();

            PublishTrayOptionHideItems();
            PublishIsRealTimeEnabledHideItems();

            PublishInletOneValueHideBehavior();
            PublishInletTwoValueHideBehavior();
            PublishInletThreeValueHideBehavior();

            RaiseDefaultMethodChanged();

            SetInlet1OverrideItemVisibility();
            SetInlet2OverrideItemVisibility();
            SetInlet3OverrideItemVisibility();
        }

        /// <summary>
        /// Without an argument, defaults are applied for a 7200 CTS configuration.
        /// </summary>
        public void SetDefaultValues(E7200Types e7200Type = E7200Types.Is7200Cts)
        {
            Model.SetDefaultValues(e7200Type);
            // Assigned through the property after the model reset, so the usual E7200Value
            // handling runs, including selection of the matching default method.
            E7200Value = e7200Type;
        }

        public ConfigurationModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        protected override void SetModelDefaultValues()
        {
            // Goes through the Model setter, so a newly created model is also attached to the
            // publisher.
            if (Model == null) Model = new ConfigurationModel();
            Model.SetDefaultValues();
        }

        /// <summary>
        /// Runs after a file load. A null or blank file name means nothing was loaded, and no
        /// adjustment is made.
        /// </summary>
        private void ConfigurationViewModel_FileLoaded(object sender, string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName)) return;

            // Loaded files that carry no 7200 type or an unknown reservoir unit are given working
            // defaults before validation, so those fields never stay in the unset state.
            if (E7200Value == E7200Types.IsNot7200) { E7200Value = E7200Types.Is7200Cts; }
            if (ReservoirVolumeType == VolumeTypes.Unknown) { ReservoirVolumeType = VolumeTypes.Milliliters; }

            // Validation runs after those defaults are applied. Legacy hardware is then derived
            // from the loaded backplane rather than trusted from the file. Real-time mode takes
            // over inlets two and three only when it is on, and the final republish pushes the
            // adjusted values out.
            ValidateProperties();
            EnforceIsLegacyHardware();
            SetInletsTwoAndThreeToRealTime();
            _Publisher?.RepublishAll();
        }

        /// <summary>
        /// Receives this view model's own PropertyChanged, which Publisher_PropertyChanged raises
        /// for each model change. Setting one property here can raise another and re-enter this
        /// method.
        /// </summary>
        private void ConfigurationViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(BackplaneType):
                    EnforceIsLegacyHardware();
                    break;
                case nameof(TrayA):
                    // When tray A becomes a six-L tray, tray B is cleared first, so the hide
                    // publish that follows sees the final pair.
                    ResetTrayB();
                    PublishTrayOptionHideItems();
                    break;
                case nameof(E7200Value):
                    RaisePropertyChanged(nameof(IsInjFocuserDurationVisible));
                    PublishE7200TypeHideItems();
                    // Changing the 7200 type can make the current 7032/7410 inlets invalid, so
                    // they are reset here.
                    Replace7032And7410InletsWithSingleCan();
                    break;
                case nameof(InletOneValue):
                    // A 7032D on inlet one forces inlet two to 7032D. Leaving 7032D on inlet one
                    // resets a 7032D inlet two to SingleCan, so the two inlets are either both
                    // 7032D or neither.
                    if (InletOneValue.Is7032D()) { InletTwoValue = InletTypes.E7032D; RaisePropertyChanged(nameof(IsInjFocuserDurationVisible)); }
                    else if (InletTwoValue.Is7032D()) InletTwoValue = InletTypes.SingleCan;
                    PublishInletOneValueHideBehavior();
                    SetInlet1OverrideItemVisibility();
                    break;
                case nameof(InletTwoValue):
                    // Mirror of the inlet one rule. Setting inlet two here re-enters the handler
                    // under the inlet-two case, which reassigns inlet one to E7032D.
                    if (InletTwoValue.Is7032D()) { InletOneValue = InletTypes.E7032D; RaisePropertyChanged(nameof(IsInjFocuserDurationVisible)); }
                    else if (InletOneValue.Is7032D()) InletOneValue = InletTypes.SingleCan;
                    PublishInletTwoValueHideBehavior();
                    SetInlet2OverrideItemVisibility();
                    break;
                case nameof(InletThreeValue):
                    PublishInletThreeValueHideBehavior();
                    SetInlet3OverrideItemVisibility();
                    break;
            }
        }

        /// <summary>
        /// Filter for the inlet one and two collection views. Items that are not InletOption always
        /// pass, and InletOption items pass only while IsVisible is true. Inlet three gets no
        /// filter.
        /// </summary>
        private bool CTSCollectionFilter(object item)
        {
            if (item is InletOption i) return i.IsVisible;
            return true;
        }

        /// <summary>
        /// Relies on enum order: every BackplaneTypes value declared before Pcie counts as legacy,
        /// and Pcie and later do not.
        /// </summary>
        private void EnforceIsLegacyHardware()
        {
            if (BackplaneType < BackplaneTypes.Pcie) IsLegacyHardware = true;
            else IsLegacyHardware = false;
        }

        /// <summary>
        /// The event aggregator may be null. The order matters here: _Publisher must exist before
        /// Model is assigned, because the Model setter starts the publisher on the new model.
        /// Subscriptions come last, so setup assignments trigger none of the change handlers.
        /// </summary>
        private void Initialize(Prism.Events.IEventAggregator eventAggregator = null)
        {
            // The file extension and export format use the same string.
            DefaultExtension = "7200CTS.Config";
            DefaultSelectedExportFormat = "7200CTS.Config";
            DefaultFolder = Paths.Current.Configuration;
            _Publisher = new ConfigurationPub(eventAggregator);

            _DefaultMethodChangedPublisher = new DefaultMethodChangedPublisher(eventAggregator, "7200CTS");
            Model = new ConfigurationModel();
            InitializeTrayCollections();
            InletCollectionViews = new InletOptionCollections(eventAggregator);
            InletCollectionViews.InletOne.Filter = CTSCollectionFilter;
            InletCollectionViews.InletTwo.Filter = CTSCollectionFilter;

            SubscribeToEvents();
        }

        /// <summary>
        /// Design-time instances get defaults and sample values but no publishers or subscriptions,
        /// so setting values here starts no cascades.
        /// </summary>
        private void InitializeForDesignTime()
        {
            Model = new ConfigurationModel();
            SetDesignTimeValues();
        }

        /// <summary>
        /// Each publisher is keyed by the name of the property it reports, for matching hide
        /// behaviors elsewhere.
        /// </summary>
        private void InitializeHideBehaviorPublishers(Prism.Events.IEventAggregator eventAggregator)
        {
            _E7200ValueHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<E7200Types>(eventAggregator, nameof(E7200Value));
            _InletOneHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<InletTypes>(eventAggregator, nameof(InletOneValue));
            _InletTwoHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<InletTypes>(eventAggregator, nameof(InletTwoValue));
            _InletThreeHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<InletTypes>(eventAggregator, nameof(InletThreeValue));

            _TrayAHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<TrayOptions>(eventAggregator, nameof(TrayA));
            _IsRealTimeEnabledHideBehaviorPublisher = new HideBehaviorUnfilteredPublisher<bool>(eventAggregator, nameof(IsRealTimeEnabled));
        }

        /// <summary>
        /// Tray A and tray B lists come from the same enum minus excluded options; tray B also
        /// drops SixLeeTray. Each list keeps enum order and uses the enum name as its display text; a
        /// tray with other names (the 6 L tray) is listed once.
        /// </summary>
        private void InitializeTrayCollections()
        {
            TrayAPairs = new Dictionary<TrayOptions, string>();
            TrayBPairs = new Dictionary<TrayOptions, string>();

            // Entries are written with the indexer rather than Add, so enum members that share a
            // value overwrite one key instead of throwing.
            foreach (var item in (TrayOptions[])Enum.GetValues(typeof(TrayOptions)))
            {
                switch (item)
                {
                    case TrayOptions.TraxB:
                    case TrayOptions.StlcE7650:
                    case TrayOptions.StlcK1:
                    case TrayOptions.StlcB:
                        continue;
                }
                TrayAPairs[item] = item.ToString();
            }
            // Same pass as for tray A, with one more excluded option.
            foreach (var item in (TrayOptions[])Enum.GetValues(typeof(TrayOptions)))
            {
                switch (item)
                {
                    case TrayOptions.SixLeeTray:
                    case TrayOptions.TraxB:
                    case TrayOptions.StlcE7650:
                    case TrayOptions.StlcK1:
                    case TrayOptions.StlcB:
                        continue;
                }
                TrayBPairs[item] = item.ToString();
            }
        }

        private void PublishE7200TypeHideItems()
        {
            if (_E7200ValueHideBehaviorPublisher == null) return;

            _E7200ValueHideBehaviorPublisher.SetValue(E7200Value);
        }

        /// <summary>
        /// Runs for each model property change the publisher reports. The property is revalidated,
        /// the special cases run, and then the document is marked unsaved, the saved-at text is
        /// cleared, and the change is re-raised on the view model.
        /// </summary>
        private void Publisher_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ValidateProperty(e.PropertyName);
            // Example: switching E7200Value to Is7200CtsC2 sets DefaultMethod to cts_c2_m2on,
            // which comes back through this handler as a DefaultMethod change.
            if (e.PropertyName == nameof(E7200Value)) { SelectDefaultExtensionForCurrent7200Configuration(); }
            else if (e.PropertyName == nameof(DefaultMethod))
            {
                RaiseDefaultMethodChanged();
                RaisePropertyChanged(nameof(CalibratedM1M2DAC));
            }
            else if (e.PropertyName == nameof(IsRealTimeEnabled))
            {
                PublishIsRealTimeEnabledHideItems();
                // Switching real time off puts inlets two and three back to SingleCan. A file load
                // only forces them to RealTime when it is on.
                UpdateInletsTwoAndThreeOnRealTime();
            }

            RequireSave = true;
            FileSavedAt = string.Empty;
            RaisePropertyChanged(e.PropertyName);
        }

        private void PublishInletOneValueHideBehavior()
        {
            _InletOneHideBehaviorPublisher?.SetValue(InletOneValue);
        }

        private void PublishInletThreeValueHideBehavior()
        {
            _InletThreeHideBehaviorPublisher?.SetValue(InletThreeValue);
        }

        private void PublishInletTwoValueHideBehavior()
        {
            _InletTwoHideBehaviorPublisher?.SetValue(InletTwoValue);
        }

        private void PublishIsRealTimeEnabledHideItems()
        {
            _IsRealTimeEnabledHideBehaviorPublisher?.SetValue(IsRealTimeEnabled);
        }

        private void PublishTrayOptionHideItems()
        {
            _TrayAHideBehaviorPublisher?.SetValue(TrayA);
        }

        private void RaiseDefaultMethodChanged()
        {
            // Listeners get the extension string derived from the method type, not the enum value
            // itself.
            _DefaultMethodChangedPublisher?.RaiseDefaultMethodChanged(Data.Enums.MethodTypesConverter.GetExtensionsString(DefaultMethod));
        }

        /// <summary>
        /// Applies only when the selected E7200 type cannot use a 7032. A 7032 or 7410 on either
        /// inlet resets both inlets to SingleCan. For example, inlet one 7410 with inlet two
        /// SingleCan ends as SingleCan on both.
        /// </summary>
        private void Replace7032And7410InletsWithSingleCan()
        {
            if (E7200Value.CanUse7032()) return;

            // Both inlets are reset together because the inlet handlers keep them paired; the
            // second check still catches the case where only inlet two held the instrument.
            if (InletOneValue.Is7032() || InletOneValue.Is7410())
            {
                InletOneValue = InletTypes.SingleCan;
                InletTwoValue = InletTypes.SingleCan;
            }

            if (InletTwoValue.Is7032() || InletTwoValue.Is7410())
            {
                InletOneValue = InletTypes.SingleCan;
                InletTwoValue = InletTypes.SingleCan;
            }
        }

        private void ResetTrayB()
        {
            // Both six-L tray variants clear tray B, so no second tray stays selected with them.
            if (TrayA == TrayOptions.SixLeeTray ||
                TrayA == TrayOptions.SixLeeTrayWithSelectTray) TrayB = TrayOptions.Unknown;
        }

        private void SelectDefaultExtensionForCurrent7200Configuration()
        {
            // E7200 types without a case here leave DefaultMethod unchanged.
            switch (E7200Value)
            {
                case E7200Types.Is7200Cts: DefaultMethod = Data.Enums.MethodTypes.cts_m2on; break;
                case E7200Types.Is7200CtsC2: DefaultMethod = Data.Enums.MethodTypes.cts_c2_m2on; break;
                case E7200Types.Is7200CtsC117: DefaultMethod = Data.Enums.MethodTypes.cts_c117_m2on; break;
            }
        }

        /// <summary>
        /// Override items are looked up by instrument key and board number. Visibility is true only
        /// for an exact E7016CA2 match, while the 7016D variant uses the Is7016D group test.
        /// </summary>
        private void Set7016CA2OverrideItemVisibility(byte boardNumber, InletTypes inletType)
        {
            OverrideSettings.Current["E7016", boardNumber].IsVisible =
                inletType == InletTypes.E7016CA2;
        }

        private void Set7016DOverrideItemVisibility(byte boardNumber, InletTypes inletType)
        {
            OverrideSettings.Current["7016D", boardNumber].IsVisible =
                inletType.Is7016D();
        }

        /// <summary>
        /// These four visibility setters read inlet one only, so inlets two and three never show
        /// the 7650, 7410, 7032 or 7032D override items.
        /// </summary>
        private void Set7032DOverrideItemVisibility()
        {
            OverrideSettings.Current.E7032D.IsVisible = InletOneValue.Is7032D();
        }

        private void Set7032OverrideItemVisibility()
        {
            OverrideSettings.Current.E7032.IsVisible = InletOneValue.Is7032();
        }

        private void Set7410OverrideItemVisibility()
        {
            OverrideSettings.Current.E7410.IsVisible = InletOneValue.Is7410();
        }

        private void Set7650OverrideItemVisibility()
        {
            OverrideSettings.Current.E7650.IsVisible = InletOneValue.Is7650();
        }

        /// <summary>
        /// Inlet one is set after the collections exist, so the designer shows a populated 7650
        /// selection.
        /// </summary>
        private void SetDesignTimeValues()
        {
            Model.SetDefaultValues();
            InitializeTrayCollections();
            InletCollectionViews = new InletOptionCollections(null);
            InletCollectionViews.InletOne.Filter = CTSCollectionFilter;
            InletCollectionViews.InletTwo.Filter = CTSCollectionFilter;

            InletOneValue = InletTypes.E7650;
        }

        /// <summary>
        /// Inlet one uses board 7 for its 7016 items, inlet two uses board 8 and inlet three uses
        /// board 9.
        /// </summary>
        private void SetInlet1OverrideItemVisibility()
        {
            Set7650OverrideItemVisibility();
            Set7410OverrideItemVisibility();
            Set7032OverrideItemVisibility();
            Set7032DOverrideItemVisibility();
            Set7016CA2OverrideItemVisibility(7, InletOneValue);
            Set7016DOverrideItemVisibility(7, InletOneValue);
        }

        private void SetInlet2OverrideItemVisibility()
        {
            Set7016CA2OverrideItemVisibility(8, InletTwoValue);
            Set7016DOverrideItemVisibility(8, InletTwoValue);
        }

        private void SetInlet3OverrideItemVisibility()
        {
            Set7016CA2OverrideItemVisibility(9, InletThreeValue);
            Set7016DOverrideItemVisibility(9, InletThreeValue);
        }

        /// <summary>
        /// Used on file load: it only forces RealTime and never resets the inlets when real time is
        /// off, so loaded inlet choices survive.
        /// </summary>
        private void SetInletsTwoAndThreeToRealTime()
        {
            if (IsRealTimeEnabled)
            {
                InletTwoValue = InletTypes.RealTime;
                InletThreeValue = InletTypes.RealTime;
            }
        }

        /// <summary>
        /// Wires the chain: model change, then publisher, then Publisher_PropertyChanged, then this
        /// PropertyChanged, then ConfigurationViewModel_PropertyChanged.
        /// </summary>
        private void SubscribeToEvents()
        {
            _Publisher.PropertyChanged += Publisher_PropertyChanged;
            PropertyChanged += ConfigurationViewModel_PropertyChanged;
            FileLoaded += ConfigurationViewModel_FileLoaded;
        }

        private void UnsubscribeFromEvents()
        {
            _Publisher.PropertyChanged -= Publisher_PropertyChanged;
            PropertyChanged -= ConfigurationViewModel_PropertyChanged;
            FileLoaded -= ConfigurationViewModel_FileLoaded;
        }

        private void UpdateInletsTwoAndThreeOnRealTime()
        {
            if (IsRealTimeEnabled)
            {
                InletTwoValue = InletTypes.RealTime;
                InletThreeValue = InletTypes.RealTime;
            }
            else
            {
                InletTwoValue = InletTypes.SingleCan;
                InletThreeValue = InletTypes.SingleCan;
            }
        }

        /// <summary>
        /// Unsubscribes before disposing the publisher, so no handler runs against a disposed
        /// publisher. _Publisher is nulled before Model, so the Model setter skips the publisher
        /// calls. Unmanaged-path calls (disposing false) only drop the references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    _Publisher?.Dispose();
                }
                _Publisher = null;
                Model = null;
                _Disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
