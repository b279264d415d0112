using System;
using System.Collections.Generic;
using System.Linq;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// Busy while any of the named processes, or any process of the named groups, is busy.
    /// </summary>
    public class AggregatedIsBusyViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields
        private readonly HashSet<string> _ProcessNames;
        private readonly HashSet<string> _ProcessGroups;
        private readonly HashSet<string> _BusyProcesses = new HashSet<string>();
        private bool _IsBusy;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <param name="processNames">The processes watched; null for none.</param>
        /// <param name="processGroups">The process groups watched; null for none.</param>
        /// <param name="isBusy">The state before any process reports.</param>
        public AggregatedIsBusyViewModel(IEventAggregator eventAggregator, IEnumerable<string> processNames, IEnumerable<string> processGroups, bool isBusy)
            : base(eventAggregator)
        {
            _ProcessNames = new HashSet<string>(processNames ?? Enumerable.Empty<string>());
            _ProcessGroups = new HashSet<string>(processGroups ?? Enumerable.Empty<string>());
            _IsBusy = isBusy;
            EventAggregator?.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChanged, true);
        }
        #endregion

        #region Properties
        public bool IsBusy
        {
            get { return _IsBusy; }
            private set { SetProperty(ref _IsBusy, value); }
        }
        #endregion

        #region Methods
        private void OnIsBusyChanged(IsBusyChangedEventArgs e)
        {
            if (!_ProcessNames.Contains(e.Filter) && !_ProcessGroups.Contains(e.Group))
                return;

            lock (_BusyProcesses)
            {
                if (e.Value)
                    _BusyProcesses.Add(e.Filter);
                else
                    _BusyProcesses.Remove(e.Filter);
                IsBusy = _BusyProcesses.Count > 0;
            }
        }

        public void Dispose()
        {
            if (_Disposed)
                return;
            EventAggregator?.GetEvent<IsBusyChangedEvent>().Unsubscribe(OnIsBusyChanged);
            _Disposed = true;
        }
        #endregion
    }
}
