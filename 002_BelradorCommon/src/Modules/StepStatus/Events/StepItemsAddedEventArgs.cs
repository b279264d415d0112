/*
 * Carries a list of step items for one column, together with optional filter, group and source
 * values; the short constructor leaves those three null.
 */
using System;
using System.Collections.Generic;
using Belrador.Common.Modules.StepStatus.Models;

namespace Belrador.Common.Modules.StepStatus.Events
{
    /// <summary>
    /// The step items for the given column, with the process name and group when given.
    /// </summary>
    public class StepItemsAddedEventArgs : EventArgs
    {
        public StepItemsAddedEventArgs(IEnumerable<StepItem> stepItems, int column)
            : this(stepItems, column, null, null, null)
        {
        }

        public StepItemsAddedEventArgs(IEnumerable<StepItem> stepItems, int column, string filter, string group, object source)
        {
            StepItems = stepItems;
            Column = column;
            Filter = filter;
            Group = group;
            Source = source;
        }

        /// <summary>
        /// Stored as given, so the sequence is enumerated only when a receiver reads it.
        /// </summary>
        public IEnumerable<StepItem> StepItems { get; }

        /// <summary>
        /// StepStatusViewModel fills its first list for 0 and its second for any other value.
        /// </summary>
        public int Column { get; }

        public string Filter { get; }

        public string Group { get; }

        public object Source { get; }
    }
}
