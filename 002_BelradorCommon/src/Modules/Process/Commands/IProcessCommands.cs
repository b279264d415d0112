using Belrador.MVVM.Commands;

namespace Belrador.Common.Modules.Process.Commands
{
    /// <summary>
    /// The commands through which a view drives a process.
    /// </summary>
    public interface IProcessCommands
    {
        BelradorCommand StartCommand { get; }

        BelradorCommand StopCommand { get; }

        BelradorCommand SkipCommand { get; }

        BelradorCommand ContinueCommand { get; }
    }
}
