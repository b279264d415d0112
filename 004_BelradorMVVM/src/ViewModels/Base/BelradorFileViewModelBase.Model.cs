namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// A file view model whose model is replaced as a whole through <see cref="SetModel"/>.
    /// </summary>
    /// <typeparam name="TModel">Type of the underlying data model.</typeparam>
    public abstract class BelradorFileViewModelBase<TModel> : IOViewModelBase<TModel>
        where TModel : class, new()
    {
        #region Protected Methods
        /// <summary>
        /// Clears the time of the last save, as the model no longer matches the file.
        /// </summary>
        protected void ResetFileSavedAt()
        {
            FileSavedAt = string.Empty;
        }

        /// <summary>
        /// Makes <paramref name="model"/> the model of this view model; it has no unsaved changes yet.
        /// </summary>
        protected virtual void SetModel(TModel model)
        {
            Model = model;
            RequireSave = false;
        }
        #endregion Protected Methods
    }
}
