using System.Collections.Generic;
using BelraRa.Data.Models.DataSource;

namespace BelraRa.Data.Models.Reports.Methods
{
    /// <summary>
    /// Holds one header and its string-to-string method map, both fetched through a QAQCDataSource
    /// built from the stored connection string.
    /// </summary>
    internal sealed class MethodReportModel
    {
        #region Fields

        private Header _Header;
        private string _ConnectionString;

        private IReadOnlyDictionary<string,string> _MethodDictionary;

        private QAQCDataSource _QAQCDataSource;

        #endregion

        #region Constructors

        public MethodReportModel( string connectionString )
        {
            // The connection string is only stored here; nothing connects until a load creates the
            // data source.
            _ConnectionString = connectionString;
        }

        #endregion

        #region Methods
        /// <summary>
        /// The order matters: the data source must exist before GetHeader runs, and Header must be
        /// set before GetMethod reads its HeaderId.
        /// </summary>
        private void LoadCtdData( long headerId )
        {
            // Each load builds a new data source, replacing any earlier one.
            InitalizeQAQCDataSource();
            GetHeader( headerId );
            GetMethod( headerId );
        }

        private void InitalizeQAQCDataSource()
        {
            _QAQCDataSource  = new QAQCDataSource( _ConnectionString );
        }

        private void GetHeader( long headerId )
        {
            this.Header = _QAQCDataSource.GetHeader( headerId );
        }

        private void GetMethod( long headerId )
        {
            // When HeaderId is 0 the dictionary is not fetched, so MethodDictionary keeps its
            // earlier value, which is null on a first load.
            if ( this.Header.HeaderId != 0 )
            {
                MethodDictionary = _QAQCDataSource.GetMethodDictionary( headerId );
            }
        }
        #endregion

        #region Properties

        public Header Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        public IReadOnlyDictionary<string,string> MethodDictionary
        {
            get { return _MethodDictionary; }
            set { _MethodDictionary = value; }
        }

        #endregion

    }
}
