/*
 * Copies a collection's sample runs from the current database into a new database file the user
 * picks. Export asks for the file name, prepares the file, then copies method parameters once and,
 * for each sample with a header, the header followed by its child rows. Each copy step reads
 * through a new QAQCDataSource on the source connection and writes through its own context on a
 * connection string pointed at the chosen file, so _FileName must be set before any step runs.
 * Child rows are re-pointed at the header id the copied header has in the export file.
 */
using Belrador.Common.Data.Connections;
using Belrador.Common.Data.Reporting;
using BelraRa.Data.Models.DataSource;
using BelraRa.Data.Support.Database;
using System;
using System.Windows.Forms;
using BelraRa.Data.Constants;

namespace BelraRa.Data.Models.DatabaseExport
{
    internal class DatabaseExportModel : DataSourceModelBase
    {
        #region FIELDS

        /// <summary>
        /// Path of the export file for the current Export call; empty until the dialog returns a
        /// name, and read by every transfer step to build the export connection string.
        /// </summary>
        string _FileName;
        #endregion FIELDS

        internal DatabaseExportModel(string connectionString) : base(connectionString)
        {
            _FileName = string.Empty;
        }

        internal void Export(SampleCollection sampleCollection)
        {
            // An empty name means the dialog was cancelled or the default database file was
            // chosen, and then nothing is created or copied.
            _FileName = CallSaveDialogBox(sampleCollection.Date);
            if(!string.IsNullOrEmpty(_FileName))
            {
                // The file is prepared before TransferData opens any export context on it.
                CreateDatabaseForExport();
                TransferData(sampleCollection);
            }
        }

        private void TransferData(SampleCollection sampleCollection)
        {
            // Method parameters are copied once per export, not per sample, and before any header.
            TransferMethodParameters();
            foreach (SampleItemModel sample in sampleCollection.Samples)
            {
                // Samples with a header id of 0 or below are skipped.
                if (sample.HeaderId > 0)
                {
                    // The header goes first because every following step needs the id it has in
                    // the export file; for example source header 42 may become 1 there, and its
                    // child rows are then written with 1.
                    long localHeaderId = TransferHeader(sample.HeaderId);
                    // Each step reads the rows by the source id and writes them under the local
                    // id.
                    TransferFlows(sample.HeaderId, localHeaderId);
                    TransferMethod(sample.HeaderId, localHeaderId);
                    TransferAS7650(sample.HeaderId, localHeaderId);
                    TransferASRotary(sample.HeaderId, localHeaderId);
                    TransferZoneTemperatures(sample.HeaderId, localHeaderId);
                    TransferRotaryValvePositions(sample.HeaderId, localHeaderId);
                    TransferEvents(sample.HeaderId, localHeaderId);
                }
            }
        }

        private long TransferHeader(long headerId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            // The header object read from the source is added to the export context.
            Header header = dataSource.GetHeader(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                context.Headers.Add(header);
                context.SaveChanges();
                // After SaveChanges the header's id is the one used in the export file, and it is
                // returned as the local header id.
                return header.HeaderId;
            }
        }

        private void TransferMethodParameters()
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            // All method parameters are read with no header filter.
            var list = dataSource.GetMethodParameters();
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach(MethodParameter methodParameter in list)
                {
                    // Rows are queued and written in one SaveChanges call after the loop.
                    context.MethodParameters.Add(methodParameter);
                }
                context.SaveChanges();
            }
        }

        private void TransferMethod(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetMethod(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach(Method item in list)
                {
                    // Re-pointing the source header id to the local one keeps the method rows
                    // linked to the copied header in the export file.
                    item.HeaderId = localHeaderId;
                    context.Methods.Add(item);
                }
                int x = context.SaveChanges();
            }
        }

        private void TransferEvents(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            // Same pattern as TransferMethod: read by source header id, rewrite HeaderId, save
            // once.
            var list = dataSource.GetEvent(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (Event item in list)
                {
                    item.HeaderId = localHeaderId;
                    context.Events.Add(item);
                }
                context.SaveChanges();
            }
        }

        private void TransferRotaryValvePositions(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetRotaryValvePosition(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (RotaryValvePosition item in list)
                {
                    item.HeaderId = localHeaderId;
                    context.RotaryValvePositions.Add(item);
                }
                context.SaveChanges();
            }
        }

        private void TransferAS7650(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetAS7650(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (AS7650 item in list)
                {
                    item.HeaderId = localHeaderId;
                    context.AS7650.Add(item);
                }
                context.SaveChanges();
            }
        }

        private void TransferASRotary(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetASRotary(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (ASRotary item in list)
                {
                    item.HeaderId = localHeaderId;
                    context.ASRotaries.Add(item);
                }
                context.SaveChanges();
            }
        }

        private void TransferZoneTemperatures(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetZoneTemperature(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (ZoneTemperature item in list)
                {
                    item.HeaderId = localHeaderId;
                    context.ZoneTemperatures.Add(item);
                }
                context.SaveChanges();
            }
        }

        private void TransferFlows(long headerId, long localHeaderId)
        {
            QAQCDataSource dataSource = new QAQCDataSource(ConnectionString);
            var list = dataSource.GetFlow(headerId);
            string exportConnectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, _FileName);
            using (BelraRaSQL2019Entities context = new BelraRaSQL2019Entities(exportConnectionString))
            {
                foreach (Flow item in list)
                {
                    // Each flow is saved right after it is added, unlike the other steps, so flows
                    // before a failing row are already written to the file.
                    item.HeaderId = localHeaderId;
                    context.Flows.Add(item);
                    context.SaveChanges();
                }
            }
        }

        private void CreateDatabaseForExport()
        {
            FileSupport.CreateNewDatabase(_FileName);
        }

        private string CallSaveDialogBox(string date)
        {
            string DefaultExt = string.Format(".{0}", AppConstants.EXPORT_DATABASE_EXTENSION);
            System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
            saveDialog.DefaultExt = DefaultExt;
            // The filter reads "db files (*.db)|*.db", so only .db files are listed.
            saveDialog.Filter = string.Format("{1} files (*.{0})|*.{0}", AppConstants.EXPORT_DATABASE_EXTENSION, AppConstants.EXPORT_DATABASE_EXTENSION);
            saveDialog.FilterIndex = 0;
            saveDialog.InitialDirectory = DatabaseDirectory;
            // The suggested name is the collection date as eight digits, year then month then day;
            // a date string DateTime.Parse cannot read throws before the dialog is shown.
            saveDialog.FileName = DateTime.Parse(date).ToString("yyyyMMdd");
            // CreatePrompt asks before a new file is created and OverwritePrompt before an
            // existing one is replaced.
            saveDialog.CreatePrompt = true;
            saveDialog.OverwritePrompt = true;

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                // Choosing a file named like the default database, in any case and in any folder,
                // returns empty so Export never writes into it.
                if (AppConstants.E7200_DEFAULT_DATABASE_NAME.ToUpper() != System.IO.Path.GetFileName(saveDialog.FileName).ToUpper())
                {
                    return saveDialog.FileName;
                }
            }
            // Cancel and the refused name both end here with an empty string.
            return string.Empty;
        }
    }
}
