/*
 * Argument of ElapsedChangedEvent: a TimeSpan value plus the filter and group passed to the base
 * class.
 */
namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    public class ElapsedChangedEventArgs : ApplicationStatusEventArgs<System.TimeSpan>
    {
        public ElapsedChangedEventArgs(System.TimeSpan value, string filter, string group)
            : base(value, filter, group)
        {
        }
    }
}
