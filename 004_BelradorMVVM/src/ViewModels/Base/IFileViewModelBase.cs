namespace Belrador.MVVM.ViewModels.Base
{
    using System.ComponentModel;

    /// <summary>
    /// Abstract method to wire the methods of interacting with a file to a <see cref="IFileHandler{TModel}"/>.
    /// </summary>
    public interface IFileViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// A string of any errors if there are errors with the current file.
        /// </summary>
        string FileErrorMessage { get; }

        /// <summary>
        /// Instructs the container model to load the specified object of type TModel.
        /// </summary>
        /// <param name="path">
        /// The path of the file to load.
        /// </param>
        /// <returns>
        /// Returns true if the load was successful; otherwise false.
        /// </returns>
        bool LoadFromPath(string path);

        /// <summary>
        /// Instructs the underlying type TModel to be saved to the defined files path.
        /// </summary>
        /// <returns>
        /// Returns true if the save was successful; otherwise false.
        /// </returns>
        bool SaveToSelectedFilePath();
    }
}
