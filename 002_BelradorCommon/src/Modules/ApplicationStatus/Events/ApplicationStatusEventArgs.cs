using System;

namespace Belrador.Common.Modules.ApplicationStatus.Events
{
    /// <summary>
    /// A status value with the name (filter) and group of the process or view model that sent it.
    /// </summary>
    public class ApplicationStatusEventArgs<T> : EventArgs
    {
        public ApplicationStatusEventArgs(T value, string filter, string group)
        {
            Value = value;
            Filter = filter;
            Group = group;
        }

        public T Value { get; }

        public string Filter { get; }

        public string Group { get; }
    }
}
