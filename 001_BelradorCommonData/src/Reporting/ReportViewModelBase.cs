/*
 * Abstract base for report view models that ties a database connection to display state.
 * Construction, or a later SetConnectionString call, builds a ConnectionModel, reads the database
 * file's size from disk and raises change notifications for the connection properties. Derived
 * classes supply LoadInitialData, fill Report, Method and Samples, and can read DateOrder and
 * TimeOrder. Both orders start descending and change only through SetDateOrder and SetTimeOrder.
 * The connection getters read straight from the current ConnectionModel, so they reflect whichever
 * argument was last passed to Initialize.
 */
using System;
using System.ComponentModel;
using Belrador.Common.Data.Connections;
using Belrador.MVVM.ViewModels.Base;
using System.IO;

namespace Belrador.Common.Data.Reporting
{
    public abstract class ReportViewModelBase : BelradorViewModelBase, IReportView, IGroupedTree
    {
        protected ReportViewModelBase(string defaultConnectionStringName)
        {
            Initialize(defaultConnectionStringName);
        }

        protected ListSortDirection DateOrder { get; private set; } = ListSortDirection.Descending;
        protected ListSortDirection TimeOrder { get; private set; } = ListSortDirection.Descending;

        /// <summary>
        /// Replaced on every Initialize call; the connection getters read through it.
        /// </summary>
        private ConnectionModel _ConnectionModel;
        private string _DatabasePercentage;
        private string _DatabaseSize;
        private object _Report;
        private SampleModel _SampleModel;
        private object _Method;

        public void SetDateOrder(ListSortDirection sortDirection)
        {
            DateOrder = sortDirection;
        }

        public void SetTimeOrder(ListSortDirection sortDirection)
        {
            TimeOrder = sortDirection;
        }

        #region Connection Properties

        public string ConnectionString
        {
            get { return _ConnectionModel.ConnectionString; }
        }

        public string DatabaseFilePath
        {
            get { return _ConnectionModel.DatabaseFilePath; }
        }

        public string DatabaseDirectory
        {
            get { return _ConnectionModel.DatabaseDirectory; }
        }

        public string DatabasePercentage
        {
            get { return _DatabasePercentage; }
            // Only GetDatabaseInfo assigns this, so it is refreshed only when the database file
            // exists.
            private set { SetProperty(ref _DatabasePercentage, value); }
        }

        public string DatabaseSize
        {
            get { return _DatabaseSize; }
            private set { SetProperty(ref _DatabaseSize, value); }
        }

        public string DefaultConnectionStringName
        {
            get { return _ConnectionModel.DefaultConnectionStringName; }
        }

        #endregion Connection Properties

        public abstract void LoadInitialData();

        #region Model Properties

        public object Method
        {
            get { return _Method; }
            protected set { SetProperty(ref _Method, value); }
        }

        public object Report
        {
            get { return _Report; }
            protected set { SetProperty(ref _Report, value); }
        }

        public SampleModel Samples
        {
            get { return _SampleModel; }
            // Assigned without a change notification, unlike Report and Method.
            protected set { _SampleModel = value; }
        }

        #endregion Model Properties

        #region Base Initialization Methods

        /// <summary>
        /// Returns the connection string for the default connection string name, or an empty string if no name is set.
        /// </summary>
        public string GetDefaultConnectionString()
        {
            if (string.IsNullOrEmpty(_ConnectionModel.DefaultConnectionStringName))
            {
                return string.Empty;
            }

            return ConnectionSupport.GetConnectionStringFromConnectionName(_ConnectionModel.DefaultConnectionStringName);
        }

        private void GetDatabaseInfo()
        {
            // When the file is missing, size and percentage keep their previous values, which are
            // null on first initialization.
            if (File.Exists(DatabaseFilePath))
            {
                var fi = new FileInfo(DatabaseFilePath);
                DatabaseSize = BytesToString(fi.Length);
                // Must run after DatabaseSize is set, because the percentage is parsed from that
                // formatted text.
                DatabasePercentage = GetDatabasePercentage();
            }
        }

        /// <summary>
        /// This will convert bytes to KB MB GB TB PB EB
        /// </summary>
        private string BytesToString(long byteCount)
        {
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" }; //Longs run out around EB
            if (byteCount == 0)
            {
                return "0" + suf[0];
            }

            long bytes = Math.Abs(byteCount);
            // place is the power of 1024 that fits. For 1536 bytes, log1024 is about 1.06, floor
            // gives 1, and 1536 / 1024 = 1.5, so the result is "1.5KB".
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num) + suf[place];
        }

        private string GetDatabasePercentage()
        {
            // Treats 1000 MB as 100 percent: "250MB" gives 250 / 1000 * 100 = 25, formatted as
            // "25.0". Any suffix other than KB or MB, such as GB, becomes "> 100".
            if (DatabaseSize.EndsWith("KB"))
            {
                return "< 1";
            }
            else if (DatabaseSize.EndsWith("MB"))
            {
                var databaseSize = DatabaseSize.Replace("MB", "");
                return (Convert.ToDouble(databaseSize) / 1000 * 100).ToString("N1");
            }
            else
            {
                return "> 100";
            }
        }

        private void Initialize(string defaultConnectionStringName)
        {
            _ConnectionModel = new ConnectionModel(defaultConnectionStringName);

            GetDatabaseInfo();

            UpdateView();
        }

        protected void SetConnectionString(string connectionString)
        {
            // The argument goes through the same classification as in the constructor, so a string
            // not starting with metadata is looked up as a configuration name.
            Initialize(connectionString);
        }

        private void UpdateView()
        {
            // DatabaseSize and DatabasePercentage already raise their own notifications through
            // their setters.
            RaisePropertyChanged("ConnectionString");
            RaisePropertyChanged("DatabaseFilePath");
            RaisePropertyChanged("DatabaseDirectory");
        }

        #endregion Base Initialization Methods
    }
}
