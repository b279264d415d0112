using System;
using Belrador.Common.Modules.StepStatus.Enums;

namespace Belrador.Common.Modules.StepStatus.Events
{
    /// <summary>
    /// The step id with its new status; a step that only gives its id is running. Filter and
    /// group name the process it belongs to, when given.
    /// </summary>
    public class StepChangedEventArgs : EventArgs
    {
        public StepChangedEventArgs(string id)
            : this(id, StepStatusTypes.Running)
        {
        }

        public StepChangedEventArgs(string id, StepStatusTypes status)
        {
            Id = id;
            Status = status;
        }

        public StepChangedEventArgs(string id, string filter, string group)
            : this(id, StepStatusTypes.Running)
        {
            Filter = filter;
            Group = group;
        }

        public string Id { get; }

        public StepStatusTypes Status { get; }

        public string Filter { get; }

        public string Group { get; }
    }
}
