namespace Belrador.MVVM.ViewModels {
    /// <summary>
    /// Represents a model which handles loading/saving a file of a generic model type.
    /// </summary>
    /// <typeparam name="TModel">
    /// The type of the model to load/save.
    /// </typeparam>
    public interface IFileViewModel<TModel> {
        /// <summary>
        /// Instructs the view model to load a default file.
        /// </summary>
        /// <returns>
        /// Returns true if it was able to load the default file.
        /// </returns>
        bool LoadDefaultFile();

        /// <summary>
        /// Gets a shallow clone of the database.
        /// </summary>
        /// <returns>
        /// A shallow clone of the current open database.
        /// </returns>
        TModel ShallowCloneOfUnderLyingModel();
    }
}
