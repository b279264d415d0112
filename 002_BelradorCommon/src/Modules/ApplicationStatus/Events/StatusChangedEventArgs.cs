/*
 * Argument of StatusChangedEvent: the status text with its filter and group.
 */
namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    public class StatusChangedEventArgs : ApplicationStatusEventArgs<string>
    {
        public StatusChangedEventArgs(string value, string filter, string group)
            : base(value, filter, group)
        {
        }
    }
}
