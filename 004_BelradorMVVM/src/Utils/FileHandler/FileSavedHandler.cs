namespace Belrador.MVVM.Utils.FileHandler
{
    /// <summary>
    /// A file has been loaded.
    /// </summary>
    /// <param name="sender">Event Sender</param>
    /// <param name="dataModel">The data model that has been loaded.</param>
    public delegate void FileLoadedHandler<TDataModel>(object sender, TDataModel dataModel);

    /// <summary>
    /// Used to signify a file is in the middle of being loaded
    /// </summary>
    /// <param name="sender">
    /// Event Sender
    /// </param>
    /// <param name="fileName">
    /// FilePath that is being loaded.
    /// </param>
    public delegate void FileLoadingHandler(object sender, string fileName);

    /// <summary>
    /// A file has been saved.
    /// </summary>
    /// <param name="sender">Event Sender</param>
    /// <param name="fileName">FilePath that has been saved to.</param>
    public delegate void FileSavedHandler(object sender, string fileName);

    /// <summary>
    /// Used to signify a file is in the middle of being saved
    /// </summary>
    /// <param name="sender">
    /// Event Sender
    /// </param>
    /// <param name="fileName">
    /// FilePath that is being saved.
    /// </param>
    public delegate void FileSavingHandler(object sender, string fileName);
}
