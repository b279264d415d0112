/*
 * Picks a WPF style for each sequence item from its run status and enabled flag, using three
 * styles that are assigned from outside this class.
 */
using System.Windows;
using System.Windows.Controls;

using Belrador.Common.Modules.Sequence.Enums;

using BelraRa.Modules.Sequence.Models;

namespace BelraRa.Modules.Sequence.Views
{
    public class IsEnabledStyle : StyleSelector
    {
        #region Properties

        public Style IsEnabled { get; set; }

        public Style IsNotEnabled { get; set; }

        public Style IsRunning { get; set; }

        #endregion

        #region Methods

        public override Style SelectStyle(object item, DependencyObject container)

        {
            var sequenceItem = item as SequenceItem;
            if (sequenceItem == null) return IsEnabled;

            // Running is checked first, so a running item gets IsRunning even when disabled; any
            // item that is not a SequenceItem gets IsEnabled.
            if (sequenceItem.Status == SequenceStatus.Running)
                return IsRunning;

            if (sequenceItem.IsEnabled)
                return IsEnabled;

            return IsNotEnabled;
        }

        #endregion
    }
}
