/*
 * Drives the editable table of sequence rows. It builds on a generic sequence base view model that
 * supplies Model, Collection, CachedItems, SelectedItems and the command plumbing. Initialization
 * builds the configuration subset and fills the table with default single-can rows: 24 when real
 * time is enabled, otherwise 100. It then sets up filtered views over the inlet and tray option
 * lists and subscribes to their changes, to configuration changes and to the busy event that
 * toggles IsRunInProgress. Row edits pass through OnCollectionItemPropertyChanged, which chains
 * Inlet to InletType to Tray and recomputes each row's position range. Helpers pick the next
 * queued, repeat or real-time row, and export renders a Telerik report into a file the user picks.
 */
using Belrador.Common.Extensions.Information;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.Sequence.ViewModels;
using Belrador.Logging;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Events;
using BelraRa.Data.Enums;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.Models;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.Sequence.Models;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;

namespace BelraRa.Modules.Sequence.ViewModels
{
    /// <summary>
    /// Supplies the row-specific parts the generic base calls back into: blank rows, fill, paste,
    /// reset and the change handlers.
    /// </summary>
    public sealed class SequenceViewModel : SequenceViewModelBase<SequenceModel, SequenceCollection, SequenceItem>
    {
        #region Constants

        private const double REAL_TIME_SCHEDULE_GRACE_TIME_MIN = 5.0;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Source of inlet types, tray limits, the default method and the real-time flag. Its
        /// PropertyChanged keeps IsMIL3, VolumeMask and the IsRealTimeEnabled notification in step.
        /// </summary>
        private ConfigurationSub _ConfigSub;

        /// <summary>
        /// Can be null, because the parameterless constructor passes none. The busy-event subscribe
        /// and unsubscribe use null-conditional calls, so with no aggregator both are skipped.
        /// </summary>
        private IEventAggregator _EventAggregator;

        /// <summary>
        /// Backing list for InletCollectionView. Property changes on its items make that view
        /// refresh so the IsVisible filter is reapplied.
        /// </summary>
        private SequenceInletOptionCollection _InletOptionCollection;

        private bool _IsMIL3;

        /// <summary>
        /// Backing list for TrayCollectionView, kept in step the same way as the inlet list.
        /// </summary>
        private SequenceTrayOptionCollection _TrayOptionCollection;

        private string _VolumeMask;

        /// <summary>
        /// Set by Dispose so unsubscribing and disposing collaborators happen at most once.
        /// </summary>
        private bool _Disposed;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Constructor for WPF has design.
        /// </summary>
        public SequenceViewModel()
        {
            // The design-time path builds a sample table with no commands, no inlet view and no
            // subscriptions. The runtime path calls Initalize with neither aggregator nor
            // configuration, so ConfigurationSub is built from the aggregator alone.
            if (IsDesignTime)
                InitiaizeForDesignTime();
            else
                Initalize();
        }

        /// <summary>
        /// Constructor for Mef or if you want to provide your event aggregator.
        /// </summary>
        /// <param name="eventAggregator">
        /// IEventAggregator
        /// </param>
        /// <param name="configuration">
        /// IConfigurationModel
        /// </param>
        internal SequenceViewModel(IEventAggregator eventAggregator, IConfigurationModel configuration)
        {
            // Skips the design-time check and always runs the full initialization with the given
            // collaborators.
            Initalize(eventAggregator, configuration);
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// Its parameter is taken as the export format extension, for example "pdf" or "xls". It
        /// can run only while no sequence run is in progress.
        /// </summary>
        public BelradorCommand ExportCommand { get; private set; }

        /// <summary>
        /// Opens a method file dialog and applies the chosen path to the selected rows.
        /// </summary>
        public BelradorCommand MethodNameCommand { get; private set; }

        /// <summary>
        /// Gets or sets the InletCollectionView
        /// </summary>
        public ICollectionView InletCollectionView { get; private set; }

        /// <summary>
        /// Gets or sets the TrayCollectionView
        /// </summary>
        public ICollectionView TrayCollectionView { get; private set; }

        /// <summary>
        /// Gets a value indicating if RealTime is required to support this sequence.
        /// </summary>
        public bool IsRealTimeEnabled => _ConfigSub.IsRealTimeEnabled;

        /// <summary>
        /// Gets a value indicating if the default method is MIL3.
        /// </summary>
        public bool IsMIL3
        {
            // Recomputed in Initalize and again whenever the configuration's DefaultMethod
            // changes.
            get { return _IsMIL3; }
            private set { SetProperty(ref _IsMIL3, value); }
        }

        /// <summary>
        /// Mask string for the volume inputs. SetVolumeMask chooses between two fixed masks
        /// according to the configuration's IsVolumeMaskEnabled.
        /// </summary>
        public string VolumeMask
        {
            get { return _VolumeMask; }
            private set { SetProperty(ref _VolumeMask, value); }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Check the sequence collection for a run containing a 7410 tray.
        /// </summary>
        /// <returns>True if sequence contains at least one row that is type 7410.</returns>
        public bool DoesSequenceContains7410Run()
        {
            // Only an E7410 on inlet one can make this true; otherwise the rows are not scanned. A
            // row counts only if it is Queued and on tray P, which is the tray
            // GetDefaultTrayPosition assigns to an E7410 inlet.
            if (_ConfigSub.InletOneValue != InletTypes.E7410)
                return false;

            foreach (var item in Model.Collection)
            {
                if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued && item.Tray == TrayTypes.P)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check the sequence collection for a run containing 7650 trays.
        /// </summary>
        /// <returns>True if sequence contains at least one row that is type 7650.</returns>
        public bool DoesSequenceContains7650Run()
        {
            // Only an E7650 on inlet one can make this true. A row counts only if it is Queued and
            // on one of the trays A to D, as checked by Is7650Tray.
            if (_ConfigSub.InletOneValue != InletTypes.E7650)
                return false;

            foreach (var item in Model.Collection)
            {
                if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued && Is7650Tray(item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check the sequence collection for a run containing a CTS RunType.
        /// </summary>
        /// <returns>True if sequence contains at least run with a CTS RunType.</returns>
        public bool DoesSequenceContainsCtsRun()
        {
            // Only a configured 7200 CTS makes this true. The run type comparison goes through
            // ToUpper, so "cts" and "Cts" also match.
            if (_ConfigSub.E7200Value != E7200Types.Is7200Cts)
                return false;

            foreach (var item in Model.Collection)
            {
                if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued && item.RunType.ToUpper() == "CTS")
                    return true;
            }

            return false;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Creates a blank sequence item model.
        /// </summary>
        /// <returns>SequenceItem</returns>
        protected override SequenceItem BlankItemModel()
        {
            // Also serves as the fallback result of the row-picking helpers below. Callers then
            // get a fresh Blank row that is not part of Collection.
            return new SequenceItem { Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank, MethodName = string.Empty, IsEnabled = true };
        }

        /// <summary>
        /// If the first sequence item contains valid data then a Fill is permitted.
        /// </summary>
        /// <param name="arg">CommandParameter</param>
        /// <returns>bool</returns>
        protected override bool FillAndIncrementCanExecute(object arg)
        {
            // Besides the base checks, the first cached row needs a tray other than Undefined or F
            // and a numeric position, because IncrementItem derives later positions from that
            // value. For example, tray A with position "5" is accepted, but tray F, or a position
            // of "" or "x", is refused.
            if (base.FillAndIncrementCanExecute(arg))
                return CachedItems[0].Tray != TrayTypes.Undefined && CachedItems[0].Tray != TrayTypes.F && CachedItems[0].Position.IsNumeric();
            else
                return false;
        }

        /// <summary>
        /// Fill executed
        /// </summary>
        /// <param name="item"></param>
        /// <param name="count"></param>
        protected override void IncrementItem(SequenceItem item, int count)
        {
            // Every filled row starts as a full copy of the first cached row, and afterwards only
            // Position can differ.
            PasteItem(item); //copy the first sequence item

            // The first cached row's tray picks the upper bound passed to DetermineNextPosition
            // together with count and the starting position. The bound is 16 for T, the configured
            // last position for A and B, 9 for C and D, and 10 for P. F, N and O keep the pasted
            // position, and so does any tray with no case, such as S.
            switch (CachedItems[0].Tray)
            {
                case TrayTypes.T:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, 16);//16 traps on a 7016
                    break;

                case TrayTypes.A:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, _ConfigSub.LastTrayAPosition);
                    break;

                case TrayTypes.B:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, _ConfigSub.LastTrayBPosition);
                    break;

                case TrayTypes.C:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, 9);//9 traps
                    break;

                case TrayTypes.D:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, 9);//9 traps
                    break;

                case TrayTypes.P:
                    item.Position = DetermineNextPosition(count, CachedItems[0].Position, 10);//10 traps
                    break;

                case TrayTypes.F: //No position
                    break;

                case TrayTypes.N: //No other tray types
                    break;

                case TrayTypes.O:
                    break;
            }
        }

        /// <summary>
        /// New button pressed
        /// </summary>
        /// <param name="arg"></param>
        protected override void NewExecute(object arg)
        {
            // Rebuilds the table from scratch. The number of default rows depends on the real-time
            // setting at the moment New is pressed.
            Model.Collection.Clear();
            AddDefaultSequenceItems();
        }

        /// <summary>
        /// Sequence Colleciton Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Method for Sequence Item Changed.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        protected override void OnCollectionItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The branches chain through the row's own change notifications. An Inlet change
            // assigns InletType, and an InletType change assigns the default Tray for that inlet
            // type.
            if (sender is SequenceItem item)
            {
                if (e.PropertyName == "Inlet")
                {
                    item.InletType = _ConfigSub.GetInletType(item.Inlet);
                }
                else if (e.PropertyName == "InletType")
                {
                    item.Tray = GetDefaultTrayPosition(item.InletType);
                }
                else if (e.PropertyName == "MethodName")
                {
                    // A new method name and a new RealTime value both make the row recompute its
                    // status, using the current real-time flag.
                    item.AutoSetStatus(IsRealTimeEnabled);
                }
                else if (e.PropertyName == "RealTime")
                {
                    item.AutoSetStatus(IsRealTimeEnabled);
                }
                else if (e.PropertyName == "Error")
                {
                    // Each reported Error change is written to the log folder together with the
                    // row's ID.
                    DebugLog.WriteToLog(Paths.Current.Logs, $"Sequence Item #{item.ID} Error: {item.Error}", "", false);
                }

                // Runs for every property name, including names no branch handles, so the row's
                // position range always follows its current inlet and tray.
                SetSequenceItemMinMax(item);
            }
        }

        /// <summary>
        /// Sequence item property changed event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the default values for SequenceModel.
        /// </summary>
        protected override void SetModelDefaultValues()
        {
            // The base may call this before any model exists, so a model is created first if
            // needed.
            if (Model == null)
                Model = new SequenceModel();

            Model.Collection.Clear();
            AddDefaultSequenceItems();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Paste a sequence item
        /// </summary>
        /// <param name="item"></param>
        protected override void PasteItem(SequenceItem item)
        {
            // ID and SequenceID are copied as well, so a pasted row carries the source row's
            // identifiers. RealTime, RunType and InjectTime are not copied.
            item.ID = CachedItems[0].ID;
            item.MethodName = CachedItems[0].MethodName;
            item.Name = CachedItems[0].Name;
            item.Inlet = CachedItems[0].Inlet;
            item.SequenceID = CachedItems[0].SequenceID;
            // The status is set to Queued only when the source row has a method. Otherwise the
            // target row keeps its own status.
            if (!string.IsNullOrEmpty(CachedItems[0].MethodName))
                item.Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Queued;
            item.Tray = CachedItems[0].Tray;
            item.Position = CachedItems[0].Position;
            item.Warnings = CachedItems[0].Warnings;
            item.CalStdVolume = CachedItems[0].CalStdVolume;
            item.SampleVolume = CachedItems[0].SampleVolume;
            item.IntStdVolume = CachedItems[0].IntStdVolume;
            item.IsEnabled = true;
            item.Error = string.Empty;
        }

        /// <summary>
        /// Reset sequence item.
        /// </summary>
        /// <param name="item"></param>
        protected override void ResetItem(SequenceItem item)
        {
            // InjectTime is cleared for every reset row, but MethodName only for Blank rows.
            if (item.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank)
                item.MethodName = string.Empty; // Used to clear any error which might occur if the user selected a bad file.
            item.InjectTime = null;
        }

        /// <summary>
        /// Builds the filter for the open file dialog.
        /// </summary>
        /// <returns></returns>
        private string BuildDialogFilter()
        {
            // Each case puts the default method's own extension first, so FilterIndex 1 in
            // MethodNameExecute selects it. The CTS-family cases add MIL when a 7650 is present.
            // For example, CTS with Has7650 gives "CTS (*.CTS)|*.CTS|MIL (*.MIL)|*.MIL|All files
            // (*.*)|*.*".
            string filter = string.Empty;

            switch (_ConfigSub.DefaultMethod)
            {
                case MethodTypes.MIL:
                case MethodTypes.MIL3:
                    filter = "MIL (*.MIL)|*.MIL";
                    break;

                case MethodTypes.CTS:
                    filter = "CTS (*.CTS)|*.CTS";
                    if (_ConfigSub.Has7650)
                        filter += "|MIL (*.MIL)|*.MIL";
                    break;

                case MethodTypes.CTSC2:
                    filter = "CTSC2 (*.CTSC2)|*.CTSC2";
                    if (_ConfigSub.Has7650)
                        filter += "|MIL (*.MIL)|*.MIL";
                    break;

                case MethodTypes.CTSC117:
                    filter = "CTSC117 (*.CTSC117)|*.CTSC117";
                    if (_ConfigSub.Has7650)
                        filter += "|MIL (*.MIL)|*.MIL";
                    break;
            }

            return filter + "|All files (*.*)|*.*";
        }

        /// <summary>
        /// Event handler for ConfigSubVm property changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigSub_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // IsRealTimeEnabled only reads _ConfigSub, so its change has to be raised here again
            // for bindings on this view model to update.
            if (e.PropertyName == "IsVolumeMaskEnabled")
                SetVolumeMask();
            else if (e.PropertyName == "DefaultMethod")
                IsMIL3 = _ConfigSub.DefaultMethod == MethodTypes.MIL3;
            else if (e.PropertyName == "IsRealTimeEnabled")
                RaisePropertyChanged("IsRealTimeEnabled");
        }

        /// <summary>
        /// Sets the Volume Mask
        /// </summary>
        private void SetVolumeMask()
        {
            // The volume mask follows IsVolumeMaskEnabled, whether called at startup or after a
            // configuration change.
            if (_ConfigSub.IsVolumeMaskEnabled)
                VolumeMask = "#4.1";
            else
                VolumeMask = "#4";
        }

        /// <summary>
        /// The export command.
        /// </summary>

        #region ExportCommand

        private bool ExportCanExecute(object parameter)
        {
            // IsRunInProgress is set by OnIsBusyChangedCallBack from busy events tagged
            // "SequenceProcess".
            return !IsRunInProgress;
        }

        private void ExportExecute(object parameter)
        {
            // The command parameter's string form is used as the format for rendering and for the
            // save dialog.
            var report = GenerateReport();
            Save(parameter.ToString(), report);
        }

        #endregion ExportCommand

        /// <summary>
        /// Generates the SequenceReport.
        /// </summary>
        /// <returns>InstanceReportSource</returns>
        private Telerik.Reporting.InstanceReportSource GenerateReport()
        {
            // DocumentName is the current local time formatted to the minute. Save reuses it as
            // the suggested file name.
            var instanceReportSource = new Telerik.Reporting.InstanceReportSource();

            var report = new SequenceReport()
            {
                DocumentName = DateTime.Now.ToString("yyyyMMddHHmm"),
            };

            // The report's "obj" data source parameter gets the result of Model.ShallowClone()
            // rather than Model itself.
            report.objectDataSource1.Parameters["obj"].Value = Model.ShallowClone();
            instanceReportSource.ReportDocument = report;

            return instanceReportSource;
        }

        /// <summary>
        /// Populate sequence from a 1 can or 100 can inlet.
        /// </summary>
        private void AddDefaultSequenceItems()
        {
            // Both counts go through AddSingleCanItems, so every default row starts as a
            // single-can row.
            if (_ConfigSub.IsRealTimeEnabled)
                Model.Collection.AddSingleCanItems(24);
            else
                Model.Collection.AddSingleCanItems(100);
        }

        /// <summary>
        /// Initializes the SequenceViewModel.
        /// </summary>
        /// <param name="eventAggregator"></param>
        /// <param name="configuration"></param>
        private void Initalize(IEventAggregator eventAggregator = null, IConfigurationModel configuration = null)
        {
            // File defaults for saving and loading sequences, rooted in the application's
            // Sequences folder.
            DefaultExtension = "7200CTS.Seq";
            DefaultSelectedExportFormat = "7200CTS.Seq";
            DefaultFolder = Paths.Current.Sequences;

            //Initilize member variables that need to be.
            _EventAggregator = eventAggregator;
            // Model and _ConfigSub must both exist before AddDefaultSequenceItems, which reads the
            // real-time flag and appends to Model.Collection.
            Model = new SequenceModel();

            if (configuration == null)
                _ConfigSub = new ConfigurationSub(_EventAggregator);
            else
                _ConfigSub = new ConfigurationSub(_EventAggregator, configuration);

            AddDefaultSequenceItems();

            // Each option list gets its default collection view, filtered to items whose IsVisible
            // is true.
            _InletOptionCollection = new SequenceInletOptionCollection(_EventAggregator);
            InletCollectionView = CollectionViewSource.GetDefaultView(_InletOptionCollection);
            InletCollectionView.Filter = InletFilter;
            _TrayOptionCollection = new SequenceTrayOptionCollection(_EventAggregator);
            TrayCollectionView = CollectionViewSource.GetDefaultView(_TrayOptionCollection);
            TrayCollectionView.Filter = TrayFilter;

            // Gives the default rows their initial position ranges. Later edits recompute a row's
            // range in OnCollectionItemPropertyChanged.
            foreach (SequenceItem item in Collection)
            {
                SetSequenceItemMinMax(item);
            }

            ExportCommand = new BelradorCommand(ExportExecute, ExportCanExecute, true);
            MethodNameCommand = new BelradorCommand(MethodNameExecute, true);
            // Sets the initial values. ConfigSub_PropertyChanged keeps them current afterwards.
            IsMIL3 = _ConfigSub.DefaultMethod == MethodTypes.MIL3;
            SetVolumeMask();

            // Called last so that every collaborator it attaches to already exists.
            SubscribeToEvents();
        }

        /// <summary>
        /// Initializes the SequenceViewModel in Design mode.
        /// </summary>
        private void InitiaizeForDesignTime()
        {
            // _EventAggregator is still null here. Collection[2] relies on AddDefaultSequenceItems
            // having added at least three rows, and it adds either 24 or 100.
            Model = new SequenceModel();
            _ConfigSub = new ConfigurationSub(_EventAggregator);
            AddDefaultSequenceItems();
            Collection.First().Status = Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Running; // for fun colors.
            Collection[2].IsEnabled = false; // for fun colors.

            _TrayOptionCollection = new SequenceTrayOptionCollection(null);
            TrayCollectionView = CollectionViewSource.GetDefaultView(_TrayOptionCollection);
        }

        /// <summary>
        /// ICollectionView Filter predicate.
        /// </summary>
        /// <param name="item">The object to test the filter for.  SequenceInletOption</param>
        /// <returns>bool</returns>
        private bool InletFilter(object item)
        {
            // The view holds only SequenceInletOption items, so the as-cast yields the option
            // whose IsVisible decides inclusion.
            SequenceInletOption option = item as SequenceInletOption;
            return option.IsVisible;
        }

        /// <summary>
        /// SequenceInletOptionCollection collection item property changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InletOptionCollection_CollectionItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // ICollectionView does not reapply its filter on its own when an item's property
            // changes, so any option property change forces a refresh.
            InletCollectionView.Refresh();
        }

        /// <summary>
        /// Get the tray position for a specific inlet.
        /// </summary>
        /// <param name="inletType">Inlet</param>
        /// <returns>TrayTypes</returns>
        private TrayTypes GetDefaultTrayPosition(InletTypes inletType)
        {
            // Maps the 7016 and 7032 variants to T, E7650 to A and E7410 to P. Every other inlet
            // type, including SingleCan and Error, gets S.
            switch (inletType)
            {
                case InletTypes.E7016CA2:
                case InletTypes.E7016D:
                case InletTypes.E7032:
                case InletTypes.E7032D:
                    return TrayTypes.T;

                case InletTypes.E7650:
                    return TrayTypes.A;

                case InletTypes.E7410:
                    return TrayTypes.P;

                default:
                    return TrayTypes.S;
            }
        }

        /// <summary>
        /// Gets whether the Sequence Item is a 7650 Tray.
        /// </summary>
        /// <param name="item">SequenceItem</param>
        /// <returns>bool</returns>
        private bool Is7650Tray(SequenceItem item)
        {
            // Trays A, B, C and D count as 7650 trays. These are the same four trays that
            // IncrementItem bounds by configured or fixed per-tray limits.
            if (item.Tray == TrayTypes.A)
                return true;
            else if (item.Tray == TrayTypes.B)
                return true;
            else if (item.Tray == TrayTypes.C)
                return true;
            else if (item.Tray == TrayTypes.D)
                return true;
            else
                return false;
        }

        /// <summary>
        /// MethodName Button pressed.
        /// </summary>
        /// <param name="obj"></param>
        private void MethodNameExecute(object obj)
        {
            // FilterIndex 1 selects the first filter from BuildDialogFilter, which is the default
            // method's own file type.
            OpenFileDialog dialog = new OpenFileDialog()
            {
                DefaultExt = _ConfigSub.DefaultMethod.GetExtensionsString(),

                // select defaults to whatever default method is set to as long as it's supported by the system.
                Filter = BuildDialogFilter(),

                FilterIndex = 1,
                InitialDirectory = BelraRa.Infrastructure.Directories.Paths.Current.Methods,
                ShowHelp = false,
            };

            // A cancelled dialog leaves the selected items as they were.
            var file = "";
            // A cancelled dialog returns before any row is touched.
            if (dialog.ShowDialog() == DialogResult.OK)
                file = dialog.FileName;
            else
                return;

            // Only selected rows for which GetIsBlankQueuedOrRepeat is true get the path.
            // Assigning MethodName then makes OnCollectionItemPropertyChanged recompute each row's
            // status.
            foreach (var item in SelectedItems)
            {
                if (item.GetIsBlankQueuedOrRepeat())
                    item.MethodName = file;
            }
        }

        /// <summary>
        /// Event handler for IsBusyChangedEvent.
        /// </summary>
        /// <param name="e">IsBusyChangedEventArgs</param>
        private void OnIsBusyChangedCallBack(IsBusyChangedEventArgs e)
        {
            // Busy events with any other filter are ignored. This flag is what enables and
            // disables the export command.
            if (e.Filter == "SequenceProcess")
                IsRunInProgress = e.Value;
        }

        /// <summary>
        /// WPF Reporting PDF save.
        /// </summary>
        /// <param name="extension">Extensions of file</param>
        /// <param name="report">InstanceReportSource</param>
        private void Save(string extension, Telerik.Reporting.InstanceReportSource report)
        {
            // The lower-case form is used for the dialog filter and comparisons, and the
            // upper-case form names the Telerik render format. For example, "Pdf" becomes "pdf"
            // for the dialog and "PDF" for RenderReport.
            var ext = extension.ToLower();

            var reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();
            var result = reportProcessor.RenderReport(ext.ToUpper(), report, null);

            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = $"*.{ext.ToString()}"
            };
            // The if/else that follows decides the final filter: "xls" gets the Excel label, and
            // every other extension, "pdf" included, gets the PDF label.
            if (ext == "pdf")
                saveFileDialog.Filter = $"Adobe PDF Document (*.{ext})|*.{ext}";
            if (ext == "xls")
                saveFileDialog.Filter = $"Excel Document (*.{ext})|*.{ext}";
            else
                saveFileDialog.Filter = $"Adobe PDF Document (*.{ext})|*.{ext}";
            // The suggested name comes from the rendered result's document name and extension.
            saveFileDialog.FileName = result.DocumentName + "." + result.Extension;
            saveFileDialog.InitialDirectory = DefaultFolder;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The rendered bytes are written to the stream the dialog opens, and disposing the
                // writer closes that stream. Nothing is written when the dialog is cancelled.
                using (var fs = new BinaryWriter(saveFileDialog.OpenFile()))
                {
                    fs.Write(result.DocumentBytes);
                }
            }
        }

        /// <summary>
        /// Sets the Min and Max of positions of a sequence item.
        /// </summary>
        /// <param name="sequenceItem"></param>
        private void SetSequenceItemMinMax(SequenceItem sequenceItem)
        {
            // The range follows the inlet type the configuration reports for the row's inlet.
            // Error and SingleCan get 0 to 1, the 7016 and 7032 variants 1 to 16, and E7410 1 to
            // 10. E7650 asks the configuration for the row's current tray. Inlet types without a
            // case leave the row's previous range unchanged.
            switch (_ConfigSub.GetInletType(sequenceItem.Inlet))
            {
                case InletTypes.Error:
                    sequenceItem.MaxPositions = 1;
                    sequenceItem.MinPositions = 0;
                    break;

                case InletTypes.SingleCan:
                    sequenceItem.MaxPositions = 1;
                    sequenceItem.MinPositions = 0;
                    break;

                case InletTypes.E7016CA2:
                    sequenceItem.MaxPositions = 16;
                    sequenceItem.MinPositions = 1;
                    break;

                case InletTypes.E7016D:
                    sequenceItem.MaxPositions = 16;
                    sequenceItem.MinPositions = 1;
                    break;

                case InletTypes.E7032:
                    sequenceItem.MaxPositions = 16;
                    sequenceItem.MinPositions = 1;
                    break;

                case InletTypes.E7032D:
                    sequenceItem.MaxPositions = 16;
                    sequenceItem.MinPositions = 1;
                    break;

                case InletTypes.E7650:
                    sequenceItem.MaxPositions = _ConfigSub.MaxTrayPositions(sequenceItem.Tray);
                    sequenceItem.MinPositions = _ConfigSub.MinTrayPositions(sequenceItem.Tray);
                    break;

                case InletTypes.E7410:
                    sequenceItem.MaxPositions = 10;
                    sequenceItem.MinPositions = 1;
                    break;
            }
        }

        /// <summary>
        /// Subscribes to Events from all collaborators.
        /// </summary>
        private void SubscribeToEvents()
        {
            // Every handler attached here has a matching removal in UnsubscribeFromEvents, and any
            // new subscription needs one there as well.
            if (_InletOptionCollection != null)
                _InletOptionCollection.CollectionItemPropertyChanged += InletOptionCollection_CollectionItemPropertyChanged;

            if (_TrayOptionCollection != null)
                _TrayOptionCollection.CollectionItemPropertyChanged += TrayOptionCollection_CollectionItemPropertyChanged;

            if (_ConfigSub != null)
                _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;

            _EventAggregator?.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChangedCallBack);
        }

        /// <summary>
        /// Removes the Event Subscriptions of all the collaborators.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            // Detaches exactly the handlers SubscribeToEvents attached, with the same null checks.
            if (_InletOptionCollection != null)
                _InletOptionCollection.CollectionItemPropertyChanged -= InletOptionCollection_CollectionItemPropertyChanged;

            if (_TrayOptionCollection != null)
                _TrayOptionCollection.CollectionItemPropertyChanged -= TrayOptionCollection_CollectionItemPropertyChanged;

            if (_ConfigSub != null)
                _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;

            _EventAggregator?.GetEvent<IsBusyChangedEvent>().Unsubscribe(OnIsBusyChangedCallBack);
        }

        /// <summary>
        /// ICollectionView Filter predicate.
        /// </summary>
        /// <param name="item">The object to test the filter for.  SequenceInletOption</param>
        /// <returns>bool</returns>
        private bool TrayFilter(object item)
        {
            // Same pattern as InletFilter, applied to SequenceTrayOption items.
            SequenceTrayOption option = item as SequenceTrayOption;
            return option.IsVisible;
        }

        /// <summary>
        /// SequenceTrayOption Collection selected value changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayOptionCollection_CollectionItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reapplies TrayFilter whenever any tray option's property changes.
            TrayCollectionView.Refresh();
        }

        public bool GetHasRealTimeItems()
        {
            // With real time disabled this returns false whatever RealTime values the rows hold.
            if (!_ConfigSub.IsRealTimeEnabled) return false;

            return Collection.Any(q => q.RealTime != null);
        }

        public bool GetHasBlankRealTimeItems()
        {
            // Counts only Blank rows that have a RealTime, and only when real time is enabled.
            if (!_ConfigSub.IsRealTimeEnabled) return false;

            return Collection.Any(q => q.RealTime != null && q.Status == Belrador.Common.Modules.Sequence.Enums.SequenceStatus.Blank);
        }

        public bool GetHasQueuedOrRepeatItems()
        {
            // Checks queued or repeat rows whether or not real time is enabled.
            return Collection.Any(q => q.GetIsQueuedOrRepeat());
        }

        /// <summary>
        /// The first queued or repeat row in table order, or a new blank row when there is none.
        /// </summary>
        public SequenceItem GetFirstQueuedOrRepeatItem()
        {
            return Collection.FirstOrDefault(q => q.GetIsQueuedOrRepeat()) ?? BlankItemModel();
        }

        /// <summary>
        /// The rows still to run: the queued and repeat rows.
        /// </summary>
        public int ItemsToComplete => Collection.Count(q => q.GetIsQueuedOrRepeat());

        /// <summary>
        /// Each RealTime is reduced to minutes since midnight, and the date is ignored. Rows later
        /// than the reference time, sorted earliest first, take priority. If there are none, the
        /// earliest row overall is returned, and if no row has a RealTime, a new blank row. Row
        /// status is not checked. Example: rows at 08:00 (480) and 09:30 (570), now 09:00 (540),
        /// first run with 10 plus 5 minutes gives 555, so the 09:30 row is returned.
        /// </summary>
        public SequenceItem GetFirstRealTimeItem(bool isFirstRun, double rtSamplingDuration, double rtEvacDuration)
        {
            if (GetHasRealTimeItems())
            {
                var realTimeItems = Collection.Where(q => q.RealTime != null).ToList();
                // OrderBy is stable, so rows with the same time keep their table order.
                var timeScheduleList = realTimeItems.Select(q => new { item = q, value = q.RealTime.Value.Hour * 60 + q.RealTime.Value.Minute }).ToList();
                var orderedtimeSchedules = timeScheduleList.OrderBy(q => q.value).ToList();
                var availableItems = new List<SequenceItem>();
                var missedItems = new List<SequenceItem>();

                DateTime currentTime = DateTime.Now;

                // On the first run the reference is moved forward by the sampling and evacuation
                // durations, so a row due before those finish is not picked as upcoming.
                if (isFirstRun)
                    currentTime = currentTime.AddMinutes(rtSamplingDuration + rtEvacDuration);

                var currentTimeValue = currentTime.Hour * 60 + currentTime.Minute;

                foreach (var x in orderedtimeSchedules)
                {
                    if (x.value <= currentTimeValue)
                        availableItems.Add(x.item);
                    else
                        missedItems.Add(x.item);
                }

                if (missedItems.Any())
                {
                    return missedItems.First();
                }
                else if (availableItems.Any())
                {
                    return availableItems.First();
                }
            }
            return BlankItemModel();
        }

        /// <summary>
        /// Uses the same ranking as GetFirstRealTimeItem, with the current row's time as the
        /// reference. Rows at the same minute count as already passed, so the result is the first
        /// strictly later row, wrapping to the earliest row after the last. Example: rows at 08:00,
        /// 09:30 and 11:00 with current 09:30 give 11:00, and current 11:00 gives 08:00. A single
        /// row returns itself.
        /// </summary>
        public SequenceItem GetNextRealTimeItem(SequenceItem currentItem)
        {
            if (GetHasRealTimeItems())
            {
                var realTimeItems = Collection.Where(q => q.RealTime != null).ToList();
                var timeScheduleList = realTimeItems.Select(q => new { item = q, value = q.RealTime.Value.Hour * 60 + q.RealTime.Value.Minute }).ToList();
                var orderedtimeSchedules = timeScheduleList.OrderBy(q => q.value).ToList();
                var availableItems = new List<SequenceItem>();
                var missedItems = new List<SequenceItem>();

                // currentItem must have a RealTime; reading Value on a null RealTime throws.
                var currentTimeValue = currentItem.RealTime.Value.Hour * 60 + currentItem.RealTime.Value.Minute;

                foreach (var x in orderedtimeSchedules)
                {
                    if (x.value <= currentTimeValue)
                        availableItems.Add(x.item);
                    else
                        missedItems.Add(x.item);
                }

                if (missedItems.Any())
                {
                    return missedItems.First();
                }
                else if (availableItems.Any())
                {
                    return availableItems.First();
                }
            }
            return BlankItemModel();
        }

        protected override void Dispose(bool disposing)
        {
            // Collaborators are released only on an explicit dispose. The base class is disposed
            // on every call, even when this class has already cleaned up.
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();
                    _ConfigSub?.Dispose();
                    _InletOptionCollection?.Dispose();
                    _TrayOptionCollection?.Dispose();
                }
                _Disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion Private Methods
    }
}
