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
        private readonly string _Filter;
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
            : this(eventAggregator, null)
        {
        }

        public IsBusyViewModel(IEventAggregator eventAggregator, string filter)
            : base(eventAggregator)
        {
            _Filter = filter;
            EventAggregator?.GetEvent<IsBusyChangedEvent>().Subscribe(OnIsBusyChanged, ThreadOption.UIThread, true);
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
            if (_Filter != null && e.Filter != _Filter)
                return;

            if (e.Value)
                _BusyProcesses.Add(e.Filter);
            else
                _BusyProcesses.Remove(e.Filter);
            IsBusy = _BusyProcesses.Count > 0;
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
