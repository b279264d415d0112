/*
 * Seeds a model from string parameters, saves it through a file dialog, and manages a default file
 * for it. On first use, keyed values from a dictionary are written into the current model by
 * reflection, and that model becomes the default; loading the default writes it to the default
 * file and then reloads that file. Saving goes through a save dialog, which refuses the default
 * path unless saving to the default is enabled. A successful save to the default path makes the
 * current model the new default.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

namespace Belrador.MVVM.ViewModels.Base
{
    public abstract class DatabaseIOViewModelBase<TModel> : IOViewModelBase<TModel>, IDatabaseFileViewModelBase
        where TModel : class, new()
    {
        #region Private Fields
        /// <summary>
        /// Null until parameters are applied or the default path is saved to; while null, the
        /// parameterless LoadDefaultModel only reloads the file.
        /// </summary>
        private TModel DefaultModel = null;
        #endregion Private Fields

        #region Public Constructors
        public DatabaseIOViewModelBase() : base()
        {

        }
        #endregion Public Constructors

        #region Public Properties
        public new string DefaultFilePath
        {
            get { return base.DefaultFilePath; }
        }
        /// <summary>
        /// False until EnableSaveDefault is called, so by default the save dialog refuses the
        /// default path.
        /// </summary>
        public bool IsSaveDefaultEnabled { get; private set; }
        public string SelectedFileName { get; private set; }
        #endregion Public Properties

        #region Public Methods
        public void DisableSaveDefault()
        {
            IsSaveDefaultEnabled = false;
        }

        public void EnableSaveDefault()
        {
            IsSaveDefaultEnabled = true;
        }

        public void LoadDefaultModel(IReadOnlyDictionary<string, string> parametersDictionary)
        {
            // Parameters are applied only on the first call; later dictionaries are ignored once a
            // default exists.
            if (DefaultModel == null)
                InitializeDefaultModel(parametersDictionary);

            LoadDefaultModel();
        }

        public void LoadDefaultModel()
        {
            if (DefaultModel != null)
            {
                Model = DefaultModel;
                SaveToDefaultFile();
            }
            LoadDefaultFile();
        }

        public bool SaveToSelectedFilePath()
        {
            if (!CallSaveDialog())
                return false;


            if (SaveToPath(SelectedFileName))
            {
                // Exact string comparison, so the same path written another way is not treated as
                // the default.
                if (this.DefaultFilePath == SelectedFileName)
                    DefaultModel = Model;

                return true;
            }

            return false;

        }

        private bool CallSaveDialog()
        {
            var saveDialog = GetSaveDialog();
            // The check is attached only while saving to the default is disabled.
            if (!IsSaveDefaultEnabled)
                saveDialog.FileOk += SaveDialog_FileOk;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                this.SelectedFileName = saveDialog.FileName;
                return true;
            }

            return false;
        }

        private void InitializeDefaultModel(IReadOnlyDictionary<string, string> parametersDictionary)
        {
            foreach (var prop in Model.GetType().GetProperties())
            {
                if (parametersDictionary.ContainsKey(prop.Name))
                {
                    try
                    {
                        // Enum properties are parsed separately with Enum.Parse; every other
                        // property type goes through Convert.ChangeType.
                        if (prop.PropertyType.BaseType == typeof(Enum))
                            Model.GetType().GetProperty(prop.Name).SetValue(Model, Enum.Parse(prop.PropertyType, parametersDictionary[prop.Name]));
                        else
                            Model.GetType().GetProperty(prop.Name).SetValue(Model, Convert.ChangeType(parametersDictionary[prop.Name], prop.PropertyType));
                    }
                    catch(Exception ex)
                    {
                        // A value that fails to convert is only logged, that property is left
                        // unchanged, and the loop goes on to the rest.
                        Debug.WriteLine(ex.Message);
                        Debug.WriteLine(ex.StackTrace);
                    }
                }
            }

            this.DefaultModel = Model;
        }

        private void SaveDialog_FileOk(object sender, CancelEventArgs e)
        {
            var saveDialog = sender as SaveFileDialog;
            if(saveDialog != null)
            {
                if(saveDialog.FileName == this.DefaultFilePath)
                {
                    // Cancelling FileOk keeps the dialog open so another name can be chosen.
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("You do not have access to overwrite the default file.");
                }
            }
        }
        #endregion Public Methods
    }
}
