namespace Belrador.MVVM.ViewModels.Base
{
    using System.Collections.Generic;

    using Commands;

    using Modules.FileCommands;

    /// <summary>
    /// Provides default file paths and default loading and saving for a file view model.
    /// </summary>
    public interface IDatabaseFileViewModelBase
    {
        /// <summary>
        /// Gets the default file path.
        /// </summary>
        string DefaultFilePath { get; }

        /// <summary>
        /// Gets the default folder.
        /// </summary>
        string DefaultFolder { get; }

        /// <summary>
        /// Gets the selected file name.
        /// </summary>
        string SelectedFileName { get; }

        /// <summary>
        /// Inhibits the automatic execution of the save default commands when the state changes.
        /// </summary>
        void DisableSaveDefault();

        /// <summary>
        /// Enables the save default command being executed automatically when the data changes.
        /// </summary>
        void EnableSaveDefault();

        /// <summary>
        /// Instructs the view model to load the default model.
        /// </summary>
        void LoadDefaultModel();

        /// <summary>
        /// Instructs the view model to load the default model.
        /// </summary>
        /// <param name="methodDictionary">
        /// A dictionary whose key is the key in the LoadMethodDictionary (a.k.a. which XML or serialized data to use) and whose value is the file path.
        /// </param>
        void LoadDefaultModel(IReadOnlyDictionary<string, string> methodDictionary);

        /// <summary>
        /// Saves the file to the path specified.
        /// </summary>
        /// <param name="path">
        /// The path of the file.
        /// </param>
        /// <returns>
        /// Returns true if the file was successfully saved.
        /// </returns>
        bool SaveToPath(string path);
    }

    /// <summary>
    /// This subclass handles any WPF commands to hook a view to.
    /// </summary>
    public interface IFileHandlerCommands
    {
        /// <summary>
        /// Gets a command to Load the Selected File.
        /// </summary>
        BelradorCommand LoadCommand { get; }

        /// <summary>
        /// Gets a command to Load the Default File.
        /// </summary>
        BelradorCommand LoadDefaultCommand { get; }

        /// <summary>
        /// Gets a command to Save the Selected File.
        /// </summary>
        BelradorCommand SaveCommand { get; }

        /// <summary>
        /// Gets a command to Save the Default File.
        /// </summary>
        BelradorCommand SaveDefaultCommand { get; }
    }
}
