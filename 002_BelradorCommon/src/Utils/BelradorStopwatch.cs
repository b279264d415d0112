using System.Diagnostics;

namespace Belrador.Common.Utils
{
    /// <summary>
    /// The stopwatch the process steps time their waits with (IsRunning, Restart, Elapsed).
    /// </summary>
    public class BelradorStopwatch : Stopwatch
    {
    }
}
