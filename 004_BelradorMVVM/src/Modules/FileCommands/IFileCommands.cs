namespace Belrador.MVVM.Modules.FileCommands
{
    using Commands;

    /// <summary>
    /// WPF commands to save/load a database to/from a file.
    /// </summary>
    public interface IFileCommands
    {
        /// <summary>
        /// A WPF command to expose as a button.
        /// </summary>
        BelradorCommand LoadDefaultCommand { get; }

        /// <summary>
        /// A WPF command to expose as a button.
        /// </summary>
        BelradorCommand LoadCommand { get; }

        /// <summary>
        /// A WPF command to expose as a button.
        /// </summary>
        BelradorCommand SaveDefaultCommand { get; }

        /// <summary>
        /// A WPF command to expose as a button.
        /// </summary>
        BelradorCommand SaveCommand { get; }
    }
}
