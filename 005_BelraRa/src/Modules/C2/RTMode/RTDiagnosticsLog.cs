using Belrador.Logging;

using BelraRa.Infrastructure.Directories;

namespace BelraRa.Modules.C2.RTMode
{
	/// <summary>
	/// Appends timestamped lines to RTDiagnostics.txt in the logs folder, and write failures do not
	/// raise exceptions.
	/// </summary>
	internal static class RTDiagnosticsLog
	{
		//It's convenient to split this out as it's repeated pattern, exposing RTDiagnosticsLog.Write* is appropriate
		internal static void WriteToLog(string message)
		{
			ExceptionLogger.WriteToFile(message, $"{Paths.Current.Logs}RTDiagnostics.txt", append: true, raiseException: false, logDateFirst: true);
		}
	}
}
