namespace Belrador.MVVM.Interfaces
{
    /// <summary>
    /// Indicates that a reference object has a random unique identifier attached to it (which can change).
    /// </summary>
    public interface IVersionable
    {
        /// <summary>
        /// Gets a Guid which changes every time the validatable object is changed.
        /// </summary>
        string Version { get; set; }
    }
}
