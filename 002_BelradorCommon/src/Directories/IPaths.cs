/*
 * Read-only string properties, one for each kind of stored item such as logs, methods and
 * calibration, which implementations supply.
 */
namespace Belrador.Common.Directories
{
    public interface IPaths
    {
        string ApplicationData { get; }
        string Applications { get; }
        string Calibration { get; }
        string Configuration { get; }
        string Data { get; }
        string Database { get; }
        string Logs { get; }
        string Methods { get; }
        string Sequences { get; }
        string SmartLabs { get; }
    }
}
