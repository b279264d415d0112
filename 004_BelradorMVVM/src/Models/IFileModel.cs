namespace Belrador.MVVM.Models {
    using Interfaces;

    /// <summary>
    ///     Represents a file model which can be shallow cloned and reset to its default values
    /// </summary>
    public interface IFileModel<T> : IShallowCloneable<T> {
        /// <summary>
        ///     Sets default values for this model
        /// </summary>
        void SetDefaultValues();
    }
}
