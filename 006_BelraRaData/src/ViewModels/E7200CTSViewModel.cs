/*
 * A view model for browsing samples in a database and turning them into reports. The constructor
 * builds the sample model and commands, and the load commands fill Samples.GroupedItems, grouped
 * by start or injection time. Selecting one sample runs Samples_PropertyChanged, which works out
 * the method type from the sample's header and then builds the QA/QC report, the method report and
 * the raw-data view. Selecting a group enables day printing and export, which join per-sample
 * reports into one book. The current ConnectionString is shared by nearly every query, and the
 * database commands replace it and then reload the list.
 */
using Belrador.Common.Data.Reporting;
using BelraRa.Data.Constants;
using BelraRa.Data.Enums;
using Belrador.MVVM.Commands;
using BelraRa.Data.Interfaces;
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Models.DatabaseExport;
using BelraRa.Data.Models.Reports.Methods;
using BelraRa.Data.Models.Reports.QAQCs;
using BelraRa.Data.Support.Database;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using BelraRa.Data.Support;
using Belrador.Common.Data.Support;
using Belrador.Common.Data.Connections;

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using BelraRa.Data.Models.Reports.Raw;
using Telerik.Windows.Data;

namespace BelraRa.Data.ViewModels
{
    public sealed partial class E7200CTSViewModel : ReportViewModelBase, I7200BelradorCommands
    {
        //Data

        RawDataReportModel _RawReportModel;


        //Properties

        public BelradorCommand DefaultDatabaseCommand { get; private set; }
        public BelradorCommand ExportDataCommand { get; private set; }
        public BelradorCommand ExportDayCommand { get; private set; }
        public BelradorCommand ExportRawCommand { get; private set; }
        public BelradorCommand LoadByInjectTimeCommand { get; private set; }       
        public BelradorCommand LoadByStartTimeCommand { get; private set; }       
        public BelradorCommand LoadDatabaseCommand { get; private set; }       
        public BelradorCommand NewDatabaseCommand { get; private set; }
        public BelradorCommand PrintDayCommand { get; private set; }

        /// <summary>
        /// Raw-data rows for the last selected sample, rebuilt by SetRawReport and used as the data
        /// source of the raw PDF export.
        /// </summary>
        private QueryableCollectionView _QCV;
        public QueryableCollectionView QCV
        {
            get { return _QCV; }
            set { SetProperty(ref _QCV, value); }
        }

        //Constructor

        public E7200CTSViewModel() : base(AppConstants.E7200_CONNECTION_STRING_NAME)
        {
            // In the designer, no models or commands are created, so every command property stays
            // null there.
            if (IsDesignTime)
                return;

            Initialize();            
        }

        //Methods

        //Initialization

        private void Initialize()
        {
            // Any exception while building the models or commands is swallowed, so a failure
            // leaves some command properties null without any error being shown.
            try
            {
                //Command Initialization
                InitializeSampleModel();
                // Samples must exist before the commands are created, because the CanExecute
                // delegates read Samples.SelectedItem and Samples.SelectedItems.
                InitializeRawReportModel();

                LoadByStartTimeCommand = new BelradorCommand(LoadByStartTimeExecute, LoadByStartTimeCanExecute);
                LoadByInjectTimeCommand = new BelradorCommand(LoadByInjectTimeExecute, LoadByInjectTimeCanExecute);
                NewDatabaseCommand = new BelradorCommand(NewDatabaseExecute, NewDatabaseCanExecute, true);
                LoadDatabaseCommand = new BelradorCommand(LoadDatabaseExecute, LoadDatabaseCanExecute, true);
                DefaultDatabaseCommand = new BelradorCommand(DefaultDatabaseExecute, DefaultDatabaseCanExecute);
                // Day printing and day export share one CanExecute check, so they are enabled and
                // disabled together.
                PrintDayCommand = new BelradorCommand(PrintDayExecute, PrintExportDayCanExecute);
                ExportDayCommand = new BelradorCommand(ExportDayExecute, PrintExportDayCanExecute, true);                
                ExportDataCommand = new BelradorCommand(ExportDataExecute, ExportDataCanExecute, true);

                // Raw export uses the same CanExecute check as data export, so both depend only on
                // whether a single sample is selected.
                ExportRawCommand = new BelradorCommand(ExportRawDataExecute, ExportDataCanExecute, true);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Uses the named default connection rather than the current ConnectionString, so the first
        /// load always reads the configured database, grouped by start time.
        /// </summary>
        public override void LoadInitialData()
        {
            GroupedDataSourceModel groupedModel = new GroupedDataSourceModel(DefaultConnectionStringName);
            Samples.GroupedItems = groupedModel.GetSamplesByGroupedByStartTime(DateOrder, TimeOrder);
        }

        //Methods

        private string CallOpenDialogBox()
        {
            string defaultExt = ".db";
            // The dialog lists only .db files and opens in DatabaseDirectory.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                DefaultExt = defaultExt,
                Filter = "db files (*.db)|*.db",
                FilterIndex = 0,
                InitialDirectory = DatabaseDirectory
            };

            //Show open file dialog box
            var result = openFileDialog.ShowDialog();

            //Process open file dialog box results
            if (result == DialogResult.OK)
            {
                //Open document
                string filename = openFileDialog.FileName;

                return filename;
            }

            // An empty string means the dialog was cancelled, and LoadDatabaseExecute then changes
            // nothing.
            return string.Empty;
        }

        /// <summary>
        /// The handler is detached before Clear, so Samples_PropertyChanged cannot run against a
        /// model that is being emptied, and the reference is then dropped.
        /// </summary>
        private void ClearSamplesModel()
        {
            if (Samples != null)
            {
                Samples.PropertyChanged -= Samples_PropertyChanged;
                Samples.Clear();
                Samples = null;
            }
        }

        private bool DefaultDatabaseCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// Switches back to the configured connection string and reloads the list by start time,
        /// which drops any database picked through LoadDatabaseExecute.
        /// </summary>
        private void DefaultDatabaseExecute(object arg)
        {
            string connectionString = ConnectionSupport.GetConnectionStringFromConnectionName(AppConstants.E7200_CONNECTION_STRING_NAME);
            SetConnectionString(connectionString);

            LoadByStartTimeExecute(null);
        }

        /// <summary>
        /// Evaluated again each time SelectedItem changes, because Samples_PropertyChanged calls
        /// RaiseCanExecuteChanged.
        /// </summary>
        private bool ExportDataCanExecute(object arg)
        {
            if (Samples.SelectedItem == null)
                return false;

            return true;
        }

        private void ExportDataExecute(object obj)
        {
            // Exports only when a group is selected and contains at least one sample.
            if (Samples.SelectedItems != null && Samples.SelectedItems.Samples.Count() > 0)
                GenerateExportedDatabase(Samples.SelectedItems);
        }

        private void ExportDayExecute(object arg)
        {

            if (Samples.SelectedItems != null && Samples.SelectedItems.Samples.Count() > 0)
            {
                InstanceReportSource instanceReport = GenerateDayReport(Samples.SelectedItems);
                ExportDayReport(instanceReport);
            }

        }

        private void ExportRawDataExecute(object arg)
        {
            // The report is bound to QCV, so it holds the raw rows of whichever sample was
            // selected last.
            Modules.Sequence.Models.RawDataReport report = new Modules.Sequence.Models.RawDataReport();

            report.objectDataSource1.DataSource = QCV;

            report.DocumentName = "7200CTSRawDataReport";

            InstanceReportSource instanceReport = new InstanceReportSource();

            instanceReport.ReportDocument = report;


            ReportProcessor reportProcessor = new ReportProcessor();

            // Renders to PDF in memory, and null device info means default rendering settings. The
            // suggested file name below joins the document name and the rendered extension.
            RenderingResult result = reportProcessor.RenderReport("PDF", instanceReport, null);

            SaveFileDialog save = new SaveFileDialog
            {
                DefaultExt = "*.PDF",
                Filter = "Adobe PDF Document (*.PDF)|*.PDF",
                FileName = result.DocumentName + "." + result.Extension
            };
            if (save.ShowDialog() == DialogResult.OK)
            {
                // OpenFile opens the chosen file, and disposing the writer closes it after the PDF
                // bytes are written.
                using (BinaryWriter writer = new BinaryWriter(save.OpenFile()))
                {
                    writer.Write(result.DocumentBytes);
                }
            }
        }

        /// <summary>
        /// Same save flow as the raw export, except that the dialog starts in DatabaseDirectory.
        /// </summary>
        private void ExportDayReport(InstanceReportSource report)
        {
            ReportProcessor reportProcessor = new ReportProcessor();

            RenderingResult result = reportProcessor.RenderReport("PDF", report, null);

            SaveFileDialog save = new SaveFileDialog
            {
                DefaultExt = "*.PDF",
                Filter = "Adobe PDF Document (*.PDF)|*.PDF",
                FileName = result.DocumentName + "." + result.Extension,
                InitialDirectory = DatabaseDirectory
            };
            if (save.ShowDialog() == DialogResult.OK)
            {
                using (BinaryWriter writer = new BinaryWriter(save.OpenFile()))
                {
                    writer.Write(result.DocumentBytes);
                }
            }
        }

        /// <summary>
        /// Builds one report per sample with a positive HeaderId and adds them to the book in
        /// collection order. Samples with HeaderId zero or below are skipped.
        /// </summary>
        private InstanceReportSource GenerateDayReport(SampleCollection sampleCollection)
        {
            ReportBook bookReport = new ReportBook();
            foreach (SampleItemModel item in sampleCollection.Samples)
            {
                if (item.HeaderId > 0)
                {
                    Telerik.Reporting.Report report = new Telerik.Reporting.Report();
                    QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
                    Header header = dataSource.GetHeader(item.HeaderId);
                    long headerType = header.RunTypeId;

                    MethodTypes methodType = MethodTypesConverter.FromInt32(headerType);

                    // For a run type other than these three, the empty Report created above is
                    // still added to the book.
                    if (methodType == MethodTypes.CTS)
                        report = new CTSQAQCReportModel(ConnectionString).GetQAQCReport(item.HeaderId);
                    else if (methodType == MethodTypes.CTSC2)
                        report = new CTSC2QAQCReportModel(ConnectionString).GetQAQCReport(item.HeaderId);
                    else if (methodType == MethodTypes.CTSC117)
                        report = new CTSC117QAQCReportModel(ConnectionString).GetQAQCReport(item.HeaderId);


                    bookReport.Reports.Add(report);
                }
            }

            // The book is named after the group's Date string, parsed with the current culture and
            // written as four-digit year, month and day. A string that cannot be parsed throws
            // FormatException.
            bookReport.DocumentName = $"{DateTime.Parse(sampleCollection.Date):yyyyMMdd}";

            InstanceReportSource instanceReport = new InstanceReportSource();

            instanceReport.ReportDocument = bookReport;


            return instanceReport;
        }

        

        private void GenerateExportedDatabase(SampleCollection sampleCollection)
        {
            DatabaseExportModel databaseExport = new DatabaseExportModel(ConnectionString);

            databaseExport.Export(sampleCollection);
        }

        /// <summary>
        /// Reads the selected sample's header and maps its RunTypeId to a method type. Both report
        /// builders depend on this result.
        /// </summary>
        private MethodTypes GetMethodType()
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            Header header = dataSource.GetHeader(Samples.SelectedItem.HeaderId);

            long headerType = header.RunTypeId;


            //Samples started on or before 10/1/2018 get no method type
            DateTime sampleStartTime = header.StartTime;
            DateTime ctsEraDate = new DateTime(2018, 10, 1);
            // Compare returns 1 only when the start time is strictly later than the cutoff. A
            // start time exactly equal to the cutoff returns 0, so the sample gets NONE.
            bool isPre2019 = DateTime.Compare(sampleStartTime, ctsEraDate) == 1;

            if (!isPre2019)
                return MethodTypes.NONE;

            return MethodTypesConverter.FromInt32(headerType);
        }

        /// <summary>
        /// The handler is attached once here, and every report refresh depends on it.
        /// </summary>
        private void InitializeSampleModel()
        {
            Samples = new SampleModel();
            Samples.PropertyChanged += Samples_PropertyChanged;
        }

        private void InitializeRawReportModel()
        {
            _RawReportModel = new RawDataReportModel();
        }

        private bool LoadByInjectTimeCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// Replaces the grouped list from the current ConnectionString, ordered by DateOrder and
        /// TimeOrder.
        /// </summary>
        private void LoadByInjectTimeExecute(object arg)
        {
            GroupedDataSourceModel groupedDataSource = new GroupedDataSourceModel(ConnectionString);
            Samples.GroupedItems = groupedDataSource.GetSamplesByGroupedByInjection(DateOrder, TimeOrder);
        }

        private bool LoadByStartTimeCanExecute(object arg)
        {
            return true;
        }

        /// <summary>
        /// Also called after every change of database, so the list always reflects the current
        /// connection.
        /// </summary>
        private void LoadByStartTimeExecute(object arg)
        {
            GroupedDataSourceModel groupedDataSource = new GroupedDataSourceModel(ConnectionString);
            Samples.GroupedItems = groupedDataSource.GetSamplesByGroupedByStartTime(DateOrder, TimeOrder);
        }

        private bool LoadDatabaseCanExecute(object arg)
        {
            return true;
        }

        private void LoadDatabaseExecute(object arg)
        {
            string databaseFilename = CallOpenDialogBox();
            
            if(!string.IsNullOrEmpty(databaseFilename))
            {
                // Only the database file inside the current connection string is replaced. The
                // list is reloaded only when a file was chosen.
                string connectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, databaseFilename);
                SetConnectionString(connectionString);
                LoadByStartTimeExecute(null);
            }            
        }

        private bool NewDatabaseCanExecute(object arg)
        {
            return true;
        }

        private void PrintDayExecute(object arg)
        {
            if (Samples.SelectedItems != null && Samples.SelectedItems.Samples.Count() > 0)
                Report = GenerateDayReport(Samples.SelectedItems);

        }



        /// <summary>
        /// Disabled when there is no sample model, no selected group, or an empty group.
        /// </summary>
        private bool PrintExportDayCanExecute(object arg)
        {
            if (Samples == null)
                return false;
            if (Samples.SelectedItems == null)
                return false;
            if (Samples.SelectedItems.Samples.Count == 0)
                return false;

            return true;
        }

        //Event Handlers
        private void Samples_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A single-sample selection drives the per-sample reports and export state, while a
            // group selection drives only the day print and export commands.
            if(e.PropertyName == "SelectedItem")
            {
                // These read Samples.SelectedItem.HeaderId, so they run only while an item is
                // selected.
                if (Samples.SelectedItem != null)
                {
                    // The method type is worked out once and shared by both report builders, so
                    // the QA/QC and method reports always agree.
                    MethodTypes methodType = GetMethodType();

                    SetQAQCReport(methodType);

                    SetMethodReport(methodType);

                    SetRawReport();
                }
                // Raised even when the selection is cleared, so the export buttons turn off when
                // nothing is selected.
                ExportRawCommand.RaiseCanExecuteChanged();
                ExportDataCommand.RaiseCanExecuteChanged();


            }
            else if (e.PropertyName == "SelectedItems")
            {
                PrintDayCommand.RaiseCanExecuteChanged();
                ExportDayCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// For NONE or any other unmatched type, ReportDocument is left unset, so Method gets a
        /// source with no document.
        /// </summary>
        private void SetMethodReport(MethodTypes methodType)
        {
            InstanceReportSource instanceReport = new InstanceReportSource();

            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);

            long headerId = Samples.SelectedItem.HeaderId;

            if (methodType.Equals(MethodTypes.CTS))
                instanceReport.ReportDocument = new CTSMethodReportModel(ConnectionString).GetMethodReport(headerId);
            else if (methodType.Equals(MethodTypes.CTSC2))
                instanceReport.ReportDocument = new CtsC2MethodReportModel(ConnectionString).GetMethodReport(headerId);
            else if (methodType.Equals(MethodTypes.CTSC117))
                instanceReport.ReportDocument = new CtsC117MethodReportModel(ConnectionString).GetMethodReport(headerId);

            // Replaces whatever method report was shown before.
            Method = instanceReport;
        }

        /// <summary>
        /// Uses the same type selection as SetMethodReport. An unmatched type leaves Report without
        /// a document.
        /// </summary>
        private void SetQAQCReport(MethodTypes methodType)
        {
            InstanceReportSource instanceReport = new InstanceReportSource();

            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);

            long headerId = Samples.SelectedItem.HeaderId;

            if(methodType.Equals(MethodTypes.CTS))            
                instanceReport.ReportDocument = new CTSQAQCReportModel(ConnectionString).GetQAQCReport(headerId);
            else if (methodType.Equals(MethodTypes.CTSC2))
                instanceReport.ReportDocument = new CTSC2QAQCReportModel(ConnectionString).GetQAQCReport(headerId);
            else if (methodType.Equals(MethodTypes.CTSC117))
                instanceReport.ReportDocument =  new CTSC117QAQCReportModel(ConnectionString).GetQAQCReport(headerId);                       
            
            // PrintDayExecute also writes Report, so the most recent sample selection or day print
            // decides what is shown.
            Report = instanceReport;
        }

        private void SetRawReport()
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);

            long headerId = Samples.SelectedItem.HeaderId;

            // Fetches the raw rows for the selected header through the shared raw report model,
            // then wraps them in a new view that replaces QCV.
            ObservableCollection<RawDataModel> rawData = _RawReportModel.GetRawDataReport(dataSource, headerId);

            QCV = new QueryableCollectionView(rawData);

        }






    }
}
