/*
 * Exposes a leak-check sequence model to the UI: timing settings forwarded to the model, a
 * filtered view of its items, and commands that clear results, fill and export a report.
 * Initialization loads the stored default settings or creates and saves them, then always replaces
 * the item collection with the default items. Configuration changes arriving through the event
 * aggregator enable or disable the items of one inlet position, depending on the inlet type
 * reported. Export builds a report from a shallow clone of the model and writes the rendered bytes
 * to a file chosen in a save dialog.
 */
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.LeakCheck.Models;
using BelraRa.Models.LeakCheck;
using Belrador.Common.Modules.Sequence.Enums;
using Belrador.Common.Modules.Sequence.ViewModels;
using Belrador.MVVM.Commands;
using Prism.Events;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using Telerik.Reporting.Processing;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace BelraRa.ViewModels.LeakCheck
{
    #region Sequence ViewModel

    /// <summary>
    /// Provides the interface between the
    /// GUI and the Leak Check data.
    /// </summary>
    /// <remarks>This object lets the GUI interact with the data.</remarks>
    public sealed class LeakCheckViewModel :
        SequenceViewModelBase<LeakCheckModel, LeakCheckCollection, LeakCheckItem>,
        ILeakCheck
    {      
        #region Constructor
        /// <summary>
        /// Initializes without an aggregator, so no configuration events are received and the
        /// SelectedItems handler is not attached.
        /// </summary>
        public LeakCheckViewModel()
        {
            Initialize(null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LeakCheckViewModel"/> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        internal LeakCheckViewModel(IEventAggregator eventAggregator)
        {
            // Initialize runs first so the model, collection and commands exist before
            // SelectedItems is hooked.
            Initialize(eventAggregator);
            SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
        }

        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion
        #region Commands
        public BelradorCommand ClearCommand { get; private set; }
        public BelradorCommand ExportCommand { get; private set; }
        public BelradorCommand FillCommand { get; private set; }

        #region Properties

        /// <summary>
        /// Each get fetches the default view of Model.Collection, which every caller of
        /// GetDefaultView for that collection shares, and reassigns its Filter, which makes the
        /// view re-run the predicate.
        /// </summary>
        public ICollectionView FilteredCollection
        {
            get
            {
                ICollectionView collectionView = CollectionViewSource.GetDefaultView(Model.Collection);
                collectionView.Filter = (item) =>
                {
                    var leakCheckItem = item as LeakCheckItem;

                    // Enabled items always pass; a disabled item passes only when its Inlet equals
                    // 7200.
                    if (leakCheckItem != null
                        && leakCheckItem.IsEnabled
                    )
                        return true;
                    else
                        return leakCheckItem.Inlet == 7200;
                };

                return collectionView;
            }
        }

        /// <summary>
        /// These settings pass straight through to the model and raise nothing here; notification
        /// comes from OnModelPropertyChanged re-raising the model's property name, so these names
        /// must match the model's.
        /// </summary>
        public int FlushCycles
        {
            get { return Model.FlushCycles; }
            set { Model.FlushCycles = value; }
        }

        public double FlushEvacuationDuration
        {
            get { return Model.FlushEvacuationDuration; }
            set { Model.FlushEvacuationDuration = value; }
        }

        public double FlushPressurizationDuration
        {
            get { return Model.FlushPressurizationDuration; }
            set { Model.FlushPressurizationDuration = value; }
        }

        public double LeakCheckDuration
        {
            get { return Model.LeakCheckDuration; }
            set { Model.LeakCheckDuration = value; }
        }

        public double LeakCheckEqualibrateDuration
        {
            get { return Model.LeakCheckEqualibrateDuration; }
            set { Model.LeakCheckEqualibrateDuration = value; }
        }

        public double LeakCheckEvacuateDuration
        {
            get { return Model.LeakCheckEvacuateDuration; }
            set { Model.LeakCheckEvacuateDuration = value; }
        }

        /// <summary>
        /// Holds the InstanceReportSource built by GenerateReport; Save casts it back to a
        /// ReportSource to render it.
        /// </summary>
        public object Report { get { return _Report; } private set { SetProperty(ref _Report, value); } }
        private object _Report;

        #endregion
        #endregion

        internal LeakCheckModel ShallowCloneOfUnderLyingModel()
        {
            return Model.ShallowClone();
        }

        /// <summary>
        /// New rows start in the Pending status.
        /// </summary>
        protected override LeakCheckItem BlankItemModel()
        {
            return new LeakCheckItem() { Status = SequenceStatus.Pending };
        }

        protected override bool NewCanExecute(object arg)
        {
            // Creating a new sequence is blocked while a run is in progress.
            if (IsRunInProgress) return false;
            return true;
        }

        protected override void NewExecute(object arg)
        {
            // New rebuilds the default item set rather than leaving an empty collection.
            Model.Collection.Clear();
            Model.Collection.AddDefaultItems();
        }

        protected override void OnCollectionChanged(
            object sender,
            NotifyCollectionChangedEventArgs e
        )
        {
            // Collection changes trigger no extra work here.
            return;
        }

        protected override void OnCollectionItemPropertyChanged(
            object sender,
            PropertyChangedEventArgs e
        )
        {
            // Item property changes trigger no extra work here.
            return;
        }

        protected override void OnModelPropertyChanged(
            object sender,
            PropertyChangedEventArgs e
        )
        {
            // Model changes are re-raised under the same name, so the pass-through properties
            // above update their bindings.
            RaisePropertyChanged(e.PropertyName);
        }

        protected override void PasteItem(
            LeakCheckItem item
        )
        {
            // Pasting leaves the target item unchanged.
            return;
        }

        protected override void ResetItem(
            LeakCheckItem item
        )
        {
            // Resetting leaves the item unchanged.
            return;
        }

        private bool ClearCanExecute(Object parameter)
        {
            return true;
        }

        private void ClearExecute(Object parameter)
        {
            // Clears the measured values and timestamps of every item; IsEnabled, Inlet, selection
            // and Status are left as they are.
            foreach (var item in Model.Collection)
            {
                item.PositionVoltage = 0;
                item.StartPressure = 0;
                item.EvacuationPressure = 0;
                item.EquilibrationPressure = 0;
                item.EndPressure = 0;
                item.StartTime = null;
                item.EndTime = null;
            }
        }

        private void DisableAllItems()
        {
            foreach (LeakCheckItem item in Model.Collection)
                item.IsEnabled = true;
        }

        private void EnableAllItems()
        {
            foreach (LeakCheckItem item in Model.Collection)
                item.IsEnabled = false;
        }

        private bool ExportCanExecute(Object parameter)
        {
            return true;
        }

        private void ExportExecute(Object parameter)
        {
            // GenerateReport must run first because Save renders whatever Report holds; the
            // parameter's text is the export extension, such as "pdf" or "xls", and a null
            // parameter throws on ToString.
            GenerateReport();

            Save(parameter.ToString());
        }

        private void Save(string extension)
        {
            // The lowercased form drives the dialog's extension and filter; the uppercased form
            // names the rendering format, so "Pdf" becomes "pdf" for the dialog and "PDF" for the
            // renderer.
            string extensionStr = extension.ToLower();

            ReportProcessor reportProcessor = new ReportProcessor();

            Telerik.Reporting.Processing.RenderingResult result
                = reportProcessor.RenderReport(
                    extensionStr.ToUpper(), (Telerik.Reporting.ReportSource)Report, null);

            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.DefaultExt = string.Format("*.{0}", extensionStr);

            // The second if/else sets the final filter: "xls" gets the Excel label, any other
            // extension the PDF label, with the pattern always built from the extension itself.
            if (extensionStr == "pdf")
                saveFileDialog.Filter = string.Format("Adobe PDF Document (*.{0})|*.{0}", extensionStr);

            if (extensionStr == "xls")
                saveFileDialog.Filter = string.Format("Excel Document (*.{0})|*.{0}", extensionStr);
            else
                saveFileDialog.Filter = string.Format("Adobe PDF Document (*.{0})|*.{0}", extensionStr);

            // Suggests the rendered document name, a yyyyMMddHHmm timestamp set in GenerateReport,
            // joined with the extension reported by the renderer.
            saveFileDialog.FileName = result.DocumentName + "." + result.Extension;
            saveFileDialog.InitialDirectory = this.DefaultFolder;

            // Cancelling writes nothing; disposing the writer also closes the stream returned by
            // OpenFile.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (
                     BinaryWriter writer = new BinaryWriter(saveFileDialog.OpenFile())
                     )
                {
                    writer.Write(result.DocumentBytes);
                }
            }
        }

        #region Private Methods

        private bool FillCanExecute(Object parameter)
        {
            return true;
        }

        private void FillExecute(Object parameter)
        {
            if (SelectedItems.Count > 0)
            {
                LeakCheckItem firstLeakCheckItem = SelectedItems.First();

                int count = 0;
                foreach (LeakCheckItem item in SelectedItems)
                    if (firstLeakCheckItem.Guid != item.Guid)
                    {
                        ++count;
                    }
            }
        }


        /// <summary>
        /// Builds a fresh report on every export and replaces Report with a new
        /// InstanceReportSource.
        /// </summary>
        private void GenerateReport()
        {
            Telerik.Reporting.InstanceReportSource irs = new Telerik.Reporting.InstanceReportSource();

            LeakCheckReport r = new LeakCheckReport();
            r.DocumentName = DateTime.Now.ToString("yyyyMMddHHmm");

            // The first parameter of the report's data source receives Model.ShallowClone() rather
            // than Model itself.
            r.objectDataSource1.Parameters.First().Value = Model.ShallowClone();

            irs.ReportDocument = r;

            Report = irs;
        }

        private void Initialize(IEventAggregator eventAggregator)
        {
            // Subscribing first means configuration changes are received as soon as the model
            // exists.
            SubscribeToEventAggregator(eventAggregator);

            DefaultExtension = "7200.LK";
            DefaultSelectedExportFormat = "7200.LK";
            DefaultFolder = DefaultFolder = Infrastructure.Directories.Paths.Current.LeakChecks;

            // When no default file exists, a new model gets default values and is saved at once,
            // so the next start finds a file to load.
            if (DoesDefaultFileExist())
            {
                LoadDefaultExecute(null);
            }
            else
            {
                Model = new LeakCheckModel();
                SetDefaultValues();
                SaveDefaultExecute(null);
            }

            // Whatever items the loaded or new model holds are replaced by the default item set.
            Model.Collection.Clear();
            Model.Collection.AddDefaultItems();

            // Commands are created last, so they are null until Initialize finishes.
            FillCommand = new BelradorCommand(FillExecute, FillCanExecute);
            ClearCommand = new BelradorCommand(ClearExecute, ClearCanExecute);
            ExportCommand = new BelradorCommand(ExportExecute, ExportCanExecute);
        }

        protected override void SetModelDefaultValues()
        {
            // Creates the model if none exists yet, then resets both its values and its item
            // collection to defaults.
            if (Model == null)
                Model = new LeakCheckModel();

            Model.SetDefaultValues();
            Model.Collection.Clear();
            Model.Collection.AddDefaultItems();
        }

        /// <summary>
        /// Maps a property name to an inlet position and enables or disables that position's items
        /// according to the inlet type; for example "InletTwoValue" with E7032 enables every item
        /// whose Inlet equals the integer value of InletPositionTypes.Two.
        /// </summary>
        private void IsInletTowerItemsEnabled(
            string inlet,
            Infrastructure.Enums.InletTypes inletType
        )
        {
            Infrastructure.Enums.InletTypes type = inletType;
            Infrastructure.Enums.InletPositionTypes localinlet = Infrastructure.Enums.InletPositionTypes.Empty;

            // An unrecognized name leaves the position at Empty, so the items whose Inlet equals
            // Empty's integer value are the ones affected.
            if (inlet == "InletOneValue") localinlet = Infrastructure.Enums.InletPositionTypes.One;
            else if (inlet == "InletTwoValue") localinlet = Infrastructure.Enums.InletPositionTypes.Two;
            else if (inlet == "InletThreeValue") localinlet = Infrastructure.Enums.InletPositionTypes.Three;
            else if (inlet == "InletFourValue") localinlet = Infrastructure.Enums.InletPositionTypes.Four;

            bool isEnabled = false;
            // Only the four listed inlet types enable the items; Error and every other value
            // disable them.
            switch(type)
            {
                case Infrastructure.Enums.InletTypes.E7016CA2:
                case Infrastructure.Enums.InletTypes.E7016D:
                case Infrastructure.Enums.InletTypes.E7032:
                case Infrastructure.Enums.InletTypes.E7032D:
                    isEnabled = true;
                    break;
                case Infrastructure.Enums.InletTypes.Error:
                default:
                    isEnabled = false;
                    break;
            }

            foreach(LeakCheckItem item in Model.Collection.Where(w => w.Inlet == (int)localinlet ))
            {
                item.IsEnabled = isEnabled;
                // Disabling also deselects an item; enabling leaves its selection unchanged.
                if (!isEnabled) item.IsSelected = isEnabled;
            }

            // The getter reassigns the filter and Refresh re-runs it, so items whose IsEnabled
            // changed above show or hide at once.
            FilteredCollection.Refresh();
        }

        private void OnChangeCallBack(
            ConfigViewModelChangedEventArgs e
        )
        {
            // Any property name containing "Inlet" is forwarded, and e.Value must then hold an
            // InletTypes value or the unboxing cast throws.
            if (e.PropertyName.Contains("Inlet"))
                IsInletTowerItemsEnabled(e.PropertyName, (Infrastructure.Enums.InletTypes)e.Value);
        }

        private void SetDefaultValues()
        {
            Model.SetDefaultValues();
        }

        private void SubscribeToEventAggregator(
            IEventAggregator eventAggregator
        )
        {
            // A null aggregator leaves _EventAggregator null, so UnsubscribeFromEventAggregator
            // skips the unsubscribe through the null-conditional call.
            if (eventAggregator == null) return;

            _EventAggregator = eventAggregator;

            _EventAggregator.GetEvent<ConfigViewModelChangedEvent>()
                .Subscribe(OnChangeCallBack);
        }

        private void UnsubscribeFromEventAggregator()
        {
            _EventAggregator?.GetEvent<ConfigViewModelChangedEvent>()
                .Unsubscribe(OnChangeCallBack);
        }
        #endregion

        /// <summary>
        /// Stored only so the same aggregator can be used to unsubscribe during disposal.
        /// </summary>
        private IEventAggregator _EventAggregator;

        #region IDisposable Support

        private bool _Disposed;

        protected override void Dispose(bool disposing)
        {

            // The flag limits unsubscribing to the first call, while base.Dispose is still called
            // on every call, repeats included.
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEventAggregator();
                }

                _Disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
}
