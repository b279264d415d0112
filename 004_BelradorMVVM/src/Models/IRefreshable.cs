namespace Belrador.MVVM.Models
{
    /// <summary>
    /// Represents a model which can refresh its data.
    /// </summary>
    public interface IRefreshable
    {
        /// <summary>
        /// When implemented, causes a refresh of data.
        /// </summary>
        void Refresh();
    }
}
