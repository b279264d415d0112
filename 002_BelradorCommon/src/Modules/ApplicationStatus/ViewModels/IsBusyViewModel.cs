/*
 * Tracks which processes report busy. Each IsBusyChangedEvent that passes the watch filter adds or
 * removes its filter name in a set, and IsBusy is true while the set is not empty. The public
 * constructors watch every process or one named filter, start not busy and take events on the UI
 * thread. The protected constructor lets a subclass choose the filter, the starting state and the
 * thread.
 */
using System;
using System.Collections.Generic;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// Busy while the named process is busy, or, with no name, while any process is.
    /// </summary>
    public class IsBusyViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields
        private readonly Func<IsBusyChangedEventArgs, bool> _IsWatched;
        /// <summary>
        /// Holds filter names, so two busy reports from the same process count once and one idle
        /// report clears it.
        /// </summary>
        private readonly HashSet<string> _BusyProcesses = new HashSet<string>();
        private bool _IsBusy;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// For the designer: never busy.
        /// </summary>
        public IsBusyViewModel()
        {
        }

        public IsBusyViewModel(IEventAggregator eventAggregator)
            : this(eventAggregator, e => true, false, ThreadOption.UIThread)
        {
        }

        public IsBusyViewModel(IEventAggregator eventAggregator, string filter)
            : this(eventAggregator, e => e.Filter == filter, false, ThreadOption.UIThread)
        {
        }

        /// <param name="isWatched">Which busy changes count.</param>
        /// <param name="isBusy">The state before any process reports.</param>
        /// <param name="threadOption">Where the changes are taken in.</param>
        protected IsBusyViewModel(IEventAggregator eventAggregator, Func<IsBusyChangedEventArgs, bool> isWatched, bool isBusy, ThreadOption threadOption)
            : base(eventAggregator)
        {
            _IsWatched = isWatched;
            _IsBusy = isBusy;
            // The final true keeps a strong subscription, so Dispose must unsubscribe it.
            EventAggregator?.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChanged, threadOption, true);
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
            if (!_IsWatched(e))
                return;

            // Locked because a thread option other than the UI thread can deliver events
            // concurrently; the set change and the IsBusy update happen together.
            lock (_BusyProcesses)
            {
                if (e.Value)
                    _BusyProcesses.Add(e.Filter);
                else
                    _BusyProcesses.Remove(e.Filter);
                // Example: A and B busy gives a count of 2; A idle leaves 1, still busy; B idle
                // gives 0, not busy. An initial isBusy of true holds until the first watched
                // report.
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
