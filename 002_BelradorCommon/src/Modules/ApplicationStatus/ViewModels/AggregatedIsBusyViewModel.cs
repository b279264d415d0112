using System.Collections.Generic;
using System.Linq;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// Busy while any of the named processes, or any process of the named groups, is busy. The
    /// state follows on the publishing thread, so it can be read off the user interface thread.
    /// </summary>
    public class AggregatedIsBusyViewModel : IsBusyViewModel
    {
        /// <param name="processNames">The processes watched; null for none.</param>
        /// <param name="processGroups">The process groups watched; null for none.</param>
        /// <param name="isBusy">The state before any process reports.</param>
        public AggregatedIsBusyViewModel(IEventAggregator eventAggregator, IEnumerable<string> processNames, IEnumerable<string> processGroups, bool isBusy)
            : this(eventAggregator, new HashSet<string>(processNames ?? Enumerable.Empty<string>()),
                  new HashSet<string>(processGroups ?? Enumerable.Empty<string>()), isBusy)
        {
        }

        private AggregatedIsBusyViewModel(IEventAggregator eventAggregator, HashSet<string> processNames, HashSet<string> processGroups, bool isBusy)
            : base(eventAggregator, e => processNames.Contains(e.Filter) || processGroups.Contains(e.Group), isBusy, ThreadOption.PublisherThread)
        {
        }
    }
}
