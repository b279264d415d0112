namespace Belrador.MVVM.ViewModels.Base
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using Commands;

    using Models.Base;

    using Modules.FileCommands;

    using Utils.Serialization;

    using Validation;

    /// <summary>
    /// A view model that saves its model to a file and loads it back: a default file
    /// (Default.<see cref="DefaultExtension"/> in <see cref="DefaultFolder"/>) or one the user picks.
    /// A load pushes the file's values into the current model while <see cref="IsFileLoading"/> is
    /// set, so that derived classes can tell them from the user's edits.
    /// </summary>
    /// <typeparam name="TModel">The type of the model to load/save.</typeparam>
    public abstract class IOViewModelBase<TModel> : ValidatableViewModelBase, IFileViewModelBase, IFileCommands, IDisposable
        where TModel : class, new()
    {
        #region Private Fields
        private readonly BelradorFileSerializationHelper _Serializer = new BelradorFileSerializationHelper();
        private string _FileErrorMessage = string.Empty;
        private string _FileName = string.Empty;
        private string _FileSavedAt = string.Empty;
        private bool _IsFileLoaded;
        private bool _IsFileLoading;
        private bool _IsPreventingInvalidValuesOnFileLoad;
        private bool _RequireSave;
        private bool _Disposed;
        #endregion Private Fields

        #region Protected Constructors
        protected IOViewModelBase()
        {
            // The dialogs of these commands need the UI thread.
            LoadCommand = new BelradorCommand(x => LoadFromSelectedFilePath(), true);
            LoadDefaultCommand = new BelradorCommand(x => LoadDefaultFile());
            SaveCommand = new BelradorCommand(x => SaveToSelectedFilePath(), true);
            SaveDefaultCommand = new BelradorCommand(x => SaveToDefaultFile());
        }
        #endregion Protected Constructors

        #region Public Events
        /// <summary>
        /// Raised with the file name once a file has been loaded, while <see cref="IsFileLoading"/> is still set.
        /// </summary>
        public event EventHandler<string> FileLoaded;
        #endregion Public Events

        #region Public Properties
        public BelradorCommand LoadCommand { get; }

        public BelradorCommand LoadDefaultCommand { get; }

        public BelradorCommand SaveCommand { get; }

        public BelradorCommand SaveDefaultCommand { get; }

        /// <summary>
        /// Gets the extension of the files of this view model, without the dot.
        /// </summary>
        public string DefaultExtension { get; protected set; }

        /// <summary>
        /// Gets the folder of the default file and where the file dialogs open.
        /// </summary>
        public string DefaultFolder { get; protected set; }

        /// <summary>
        /// Gets the name of the file format shown in the file dialogs.
        /// </summary>
        public string DefaultSelectedExportFormat { get; protected set; }

        public string FileErrorMessage
        {
            get { return _FileErrorMessage; }
            private set { SetProperty(ref _FileErrorMessage, value); }
        }

        /// <summary>
        /// Gets the path of the file last loaded or saved.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            private set { SetProperty(ref _FileName, value); }
        }

        /// <summary>
        /// Gets when the model was last saved; empty once it has changed since.
        /// </summary>
        public string FileSavedAt
        {
            get { return _FileSavedAt; }
            protected set { SetProperty(ref _FileSavedAt, value); }
        }

        /// <summary>
        /// Gets whether a file has been loaded into the model.
        /// </summary>
        public bool IsFileLoaded
        {
            get { return _IsFileLoaded; }
            private set { SetProperty(ref _IsFileLoaded, value); }
        }

        /// <summary>
        /// Gets whether the values of a file are being pushed into the model.
        /// </summary>
        public bool IsFileLoading
        {
            get { return _IsFileLoading; }
            private set { SetProperty(ref _IsFileLoading, value); }
        }

        /// <summary>
        /// Gets whether the model has changed since it was last loaded or saved.
        /// </summary>
        public bool RequireSave
        {
            get { return _RequireSave; }
            protected set { SetProperty(ref _RequireSave, value); }
        }
        #endregion Public Properties

        #region Protected Properties
        /// <summary>
        /// Gets the path of the default file.
        /// </summary>
        protected string DefaultFilePath
        {
            get { return Path.Combine(DefaultFolder ?? string.Empty, $"Default.{DefaultExtension}"); }
        }

        /// <summary>
        /// Gets or sets the model that is saved and loaded.
        /// </summary>
        protected abstract TModel Model { get; set; }

        /// <summary>
        /// Gets the names of the properties of this base class, whose changes are no edits of the model.
        /// </summary>
        protected ICollection<string> RequiredSaveIgnoreList { get; } = new List<string>
        {
            nameof(FileErrorMessage), nameof(FileName), nameof(FileSavedAt), nameof(IsFileLoaded),
            nameof(IsFileLoading), nameof(RequireSave), nameof(HasErrors)
        };
        #endregion Protected Properties

        #region Public Methods
        /// <summary>
        /// Loads the default file; without one, the model gets its default values. A failure is
        /// handed to <see cref="OnLoadDefaultFileException"/> and leaves the default values.
        /// </summary>
        /// <returns>True when the default file was loaded.</returns>
        public bool LoadDefaultFile()
        {
            try
            {
                if (DoesDefaultFileExist())
                {
                    LoadFile(DefaultFilePath);
                    return true;
                }
            }
            catch (Exception ex)
            {
                OnLoadDefaultFileException(ex);
            }

            SetModelDefaultValues();
            return false;
        }

        public bool LoadFromPath(string path)
        {
            try
            {
                LoadFile(path);
                return true;
            }
            catch (Exception ex)
            {
                FileErrorMessage = GetErrorMessage(path, ex);
                return false;
            }
        }

        /// <summary>
        /// Called when the default file exists but cannot be loaded; records the error in <see cref="FileErrorMessage"/>.
        /// </summary>
        public virtual void OnLoadDefaultFileException(Exception ex)
        {
            FileErrorMessage = GetErrorMessage(DefaultFilePath, ex);
            Trace.WriteLine(FileErrorMessage);
        }

        public bool SaveToPath(string path)
        {
            try
            {
                _Serializer.Serialize(path, Model);
                FileName = path;
                FileErrorMessage = string.Empty;
                RequireSave = false;
                FileSavedAt = DateTime.Now.ToString();
                return true;
            }
            catch (Exception ex)
            {
                FileErrorMessage = GetErrorMessage(path, ex);
                return false;
            }
        }

        /// <summary>
        /// Asks for a file name and saves the model there.
        /// </summary>
        public bool SaveToSelectedFilePath()
        {
            using (SaveFileDialog saveDialog = GetSaveDialog())
            {
                return saveDialog.ShowDialog() == DialogResult.OK && SaveToPath(saveDialog.FileName);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Public Methods

        #region Protected Methods
        protected bool DoesDefaultFileExist()
        {
            return File.Exists(DefaultFilePath);
        }

        /// <summary>
        /// A save dialog that opens in <see cref="DefaultFolder"/> and offers the files of <see cref="DefaultExtension"/>.
        /// </summary>
        protected SaveFileDialog GetSaveDialog()
        {
            var saveDialog = new SaveFileDialog();
            SetUpDialog(saveDialog);
            return saveDialog;
        }

        /// <summary>
        /// From now on a file whose values fail validation is not loaded: the model keeps the values
        /// it had, and <see cref="FileErrorMessage"/> lists the errors.
        /// </summary>
        protected void PreventInvalidValuesOnFileLoad()
        {
            _IsPreventingInvalidValuesOnFileLoad = true;
        }

        protected bool SaveToDefaultFile()
        {
            return SaveToPath(DefaultFilePath);
        }

        /// <summary>
        /// Gives the model its default values.
        /// </summary>
        protected abstract void SetModelDefaultValues();

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                LoadCommand.Dispose();
                LoadDefaultCommand.Dispose();
                SaveCommand.Dispose();
                SaveDefaultCommand.Dispose();
            }

            _Disposed = true;
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Copies the values that a file holds (public read/write properties not marked XmlIgnore)
        /// from one model to another. The collection of a collection model is refilled, not
        /// replaced, so that CollectionViewModelBase and the view keep following the one they took.
        /// </summary>
        private static void CopyFileValues(TModel source, TModel target)
        {
            foreach (PropertyInfo property in typeof(TModel).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetSetMethod() != null
                    && property.GetIndexParameters().Length == 0 && !property.IsDefined(typeof(XmlIgnoreAttribute), true))
                {
                    object value = property.GetValue(source);
                    if (property.DeclaringType.IsGenericType && property.DeclaringType.GetGenericTypeDefinition() == typeof(CollectionModelBase<,>)
                        && value is IList items && property.GetValue(target) is IList collection)
                    {
                        collection.Clear();
                        foreach (object item in items)
                            collection.Add(item);
                    }
                    else
                        property.SetValue(target, value);
                }
            }
        }

        private static string GetErrorMessage(string path, Exception ex)
        {
            string message = $"The file {path} could not be read or written: {ex.Message}";
            return ex.InnerException == null ? message : $"{message} {ex.InnerException.Message}";
        }

        /// <summary>
        /// Reads the file and pushes its values into the model; throws when the file cannot be read
        /// or, while invalid values are prevented, holds values that fail validation.
        /// </summary>
        private void LoadFile(string path)
        {
            TModel loaded = _Serializer.Deserialize<TModel>(path).DeserializedModel;

            IsFileLoading = true;
            try
            {
                if (Model == null)
                    Model = new TModel();

                var previous = new TModel();
                CopyFileValues(Model, previous);
                CopyFileValues(loaded, Model);

                if (_IsPreventingInvalidValuesOnFileLoad && HasErrors)
                {
                    string errors = string.Join(" ", Errors);
                    CopyFileValues(previous, Model);
                    throw new InvalidDataException($"The file holds invalid values. {errors}");
                }

                FileName = path;
                FileErrorMessage = string.Empty;
                IsFileLoaded = true;
                RequireSave = false;
                FileLoaded?.Invoke(this, path);
            }
            finally
            {
                IsFileLoading = false;
            }
        }

        /// <summary>
        /// Asks for a file and loads it.
        /// </summary>
        private bool LoadFromSelectedFilePath()
        {
            using (var openDialog = new OpenFileDialog())
            {
                SetUpDialog(openDialog);
                return openDialog.ShowDialog() == DialogResult.OK && LoadFromPath(openDialog.FileName);
            }
        }

        private void SetUpDialog(FileDialog dialog)
        {
            dialog.InitialDirectory = DefaultFolder;
            dialog.DefaultExt = DefaultExtension;
            dialog.Filter = $"{DefaultSelectedExportFormat} (*.{DefaultExtension})|*.{DefaultExtension}";
        }
        #endregion Private Methods
    }
}
