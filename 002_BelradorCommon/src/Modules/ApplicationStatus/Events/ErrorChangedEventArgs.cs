/*
 * Argument of ErrorChangedEvent: the error text with its filter and group.
 */
namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    public class ErrorChangedEventArgs : ApplicationStatusEventArgs<string>
    {
        public ErrorChangedEventArgs(string value, string filter, string group)
            : base(value, filter, group)
        {
        }
    }
}
