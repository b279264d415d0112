namespace Belrador.MVVM.Utils.FileHandler
{
    /// <summary>
    /// A class responsible for intermediating method model data into a file.
    /// </summary>
    /// <typeparam name="TDataModel">
    /// The type of the model to save/load.
    /// </typeparam>
    public interface IFileHandler<TDataModel>
    {
        /// <summary>
        /// Happens when a File has finished loading.
        /// </summary>
        event FileLoadedHandler<TDataModel> FileLoaded;

        /// <summary>
        /// Happens while a File is loading (in progress).
        /// </summary>
        event FileLoadingHandler FileLoading;

        /// <summary>
        /// Happens when the file is finished saving.
        /// </summary>
        event FileSavedHandler FileSaved;

        /// <summary>
        /// Happens while a File is saving (in progress).
        /// </summary>
        event FileSavingHandler FileSaving;
    }
}
