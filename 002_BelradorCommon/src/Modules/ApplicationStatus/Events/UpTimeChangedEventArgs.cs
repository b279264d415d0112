/*
 * Argument of UpTimeChangedEvent: the up time as a TimeSpan, with its filter and group.
 */
namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    public class UpTimeChangedEventArgs : ApplicationStatusEventArgs<System.TimeSpan>
    {
        public UpTimeChangedEventArgs(System.TimeSpan value, string filter, string group)
            : base(value, filter, group)
        {
        }
    }
}
