using System;

namespace Belrador.Common.Modules.Process
{
    /// <summary>
    /// Publishes the status, error, busy state and step time of one process, tagged with the
    /// process name and group so that listeners can tell the processes apart.
    /// </summary>
    public interface IProcessStatusPublisher : IDisposable
    {
        string ProcessName { get; }

        string ProcessGroup { get; }

        void SetStatus(string value);

        void SetError(string value);

        void SetIsBusy(bool value);

        void SetElapsed(TimeSpan value);
    }
}
