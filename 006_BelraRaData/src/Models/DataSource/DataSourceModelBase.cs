using System;
using Belrador.Common.Data.Connections;

namespace BelraRa.Data.Models.DataSource
{

    /// <summary>
    /// base class for data source models.
    /// </summary>
    public abstract class DataSourceModelBase
    {
       
        private ConnectionModel _ConnectionModel;

        /// <summary>
        /// constructor
        /// </summary> 
        /// <param name="nameOrConnectionString">name or connection string</param>
        public DataSourceModelBase(string nameOrConnectionString)
        {
            Initialize(nameOrConnectionString);
        }

        /// <summary>
        /// gets the connection string associated with a data source model.
        /// </summary>
        public string ConnectionString { get { return _ConnectionModel.ConnectionString; } }

        /// <summary>
        /// gets the default connection string associated with a data source model.
        /// </summary>
        public string DefaultConnectionStringName { get { return _ConnectionModel.DefaultConnectionStringName; } }

        /// <summary>
        /// gets the database file path.
        /// </summary>
        public string DatabaseFilePath { get { return _ConnectionModel.DatabaseFilePath; } }

        /// <summary>
        ///     gets the database directory.
        /// </summary>
        public string DatabaseDirectory { get { return _ConnectionModel.DatabaseDirectory; } }

        /// <summary>
        /// verifies that the database  can be opened and closed.
        /// </summary>
        public bool CanOpen()
        {
            // Stays false when the database does not exist, so callers get false rather than an
            // exception in that case.
            bool verified = false;

            try
            {
                if(Exists())
                {
                    // A connection is opened and closed at once only to prove it can be reached;
                    // the context itself is not disposed here.
                    BelraRaSQL2019Entities db = new BelraRaSQL2019Entities(ConnectionString);
                    db.Database.Connection.Open();
                    db.Database.Connection.Close();
                    verified = true;
                }
               
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace to this line, so the original
                // failure point is lost.
                throw e;
            }
         

            return verified;
        }

        /// <summary>
        /// Verifies the database exists.
        /// </summary>
        public bool Exists()
        {
            bool exists = false;

            try
            {
                BelraRaSQL2019Entities db = new BelraRaSQL2019Entities(ConnectionString);
                // Exceptions from the existence check reach the caller; this method returns false
                // only when the database really is absent.
                exists = db.Database.Exists();
            }
            catch (Exception e)
            {
                throw e;
            }
            

            return exists;
        }

        private void Initialize(string nameOrConnectionString)
        {
            _ConnectionModel = new ConnectionModel(nameOrConnectionString);
        }
    }
}
