namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    /// <summary>
    /// A process became busy or idle; Source is the publisher that sent it, if any.
    /// </summary>
    public class IsBusyChangedEventArgs : ApplicationStatusEventArgs<bool>
    {
        public IsBusyChangedEventArgs(bool value, string filter, string group, object source)
            : base(value, filter, group)
        {
            Source = source;
        }

        public object Source { get; }
    }
}
