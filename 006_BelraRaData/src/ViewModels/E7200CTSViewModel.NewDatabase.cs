using BelraRa.Data.Support.Database;
using Belrador.Common.Data.Connections;
using System.Windows.Forms;

namespace BelraRa.Data.ViewModels
{
    public sealed partial class E7200CTSViewModel
    {
        /// <summary>
        /// Makes a new database file from the blank database at the place the user picks, then
        /// shows it, as LoadDatabaseExecute does for an existing file. Nothing changes when the
        /// dialog is cancelled or the file cannot be made (it exists already).
        /// </summary>
        private void NewDatabaseExecute(object arg)
        {
            SaveFileDialog saveDialog = new SaveFileDialog
            {
                DefaultExt = ".db",
                Filter = "db files (*.db)|*.db",
                FilterIndex = 0,
                InitialDirectory = DatabaseDirectory
            };

            if (saveDialog.ShowDialog() == DialogResult.OK && FileSupport.CreateNewDatabase(saveDialog.FileName))
            {
                string connectionString = ConnectionSupport.ChangeConnectionStringDatabaseFile(ConnectionString, saveDialog.FileName);
                SetConnectionString(connectionString);
                LoadByStartTimeExecute(null);
            }
        }
    }
}
