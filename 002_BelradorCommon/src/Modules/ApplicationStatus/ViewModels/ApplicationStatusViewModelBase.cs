/*
 * Feeds the status line from Prism events. Four subscriptions write formatted text into Elapsed,
 * Status, Error and UpTime on the UI thread. An inner IsBusyViewModel tracks busy reports from
 * every process, and its changes are passed on as IsBusy. The subscriptions hold strong references
 * to this object, so Dispose must run to unsubscribe them and release the inner view model.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// The status line: whether any process is busy, the elapsed time of the running step, the
    /// last status and error text, and how long the application has been up.
    /// </summary>
    public abstract class ApplicationStatusViewModelBase : BelradorViewModelBase, IDisposable
    {
        #region Fields
        /// <summary>
        /// Watches all filters. It is null after the designer constructor runs, and IsBusy then
        /// reads as not busy.
        /// </summary>
        private readonly IsBusyViewModel _IsBusyViewModel;
        private string _Elapsed;
        private string _Status;
        private string _Error;
        private string _UpTime;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// For the designer: nothing is subscribed.
        /// </summary>
        protected ApplicationStatusViewModelBase()
        {
        }

        protected ApplicationStatusViewModelBase(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            _IsBusyViewModel = new IsBusyViewModel(eventAggregator);
            // Any property change of the inner view model is reported as a change of IsBusy, the
            // only state it exposes here.
            _IsBusyViewModel.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(IsBusy));
            // The final true keeps a strong reference to the handler, so these subscriptions last
            // until Dispose removes them.
            EventAggregator?.GetEvent<ElapsedChangedEvent>().Subscribe(OnElapsedChanged, ThreadOption.UIThread, true);
            EventAggregator?.GetEvent<StatusChangedEvent>().Subscribe(OnStatusChanged, ThreadOption.UIThread, true);
            EventAggregator?.GetEvent<ErrorChangedEvent>().Subscribe(OnErrorChanged, ThreadOption.UIThread, true);
            EventAggregator?.GetEvent<UpTimeChangedEvent>().Subscribe(OnUpTimeChanged, ThreadOption.UIThread, true);
        }
        #endregion

        #region Properties
        /// <summary>
        /// True while any process is busy.
        /// </summary>
        public bool IsBusy => _IsBusyViewModel?.IsBusy ?? false;

        /// <summary>
        /// The elapsed time of the running step, as hh:mm:ss.
        /// </summary>
        public string Elapsed
        {
            get { return _Elapsed; }
            private set { SetProperty(ref _Elapsed, value); }
        }

        public string Status
        {
            get { return _Status; }
            private set { SetProperty(ref _Status, value); }
        }

        public string Error
        {
            get { return _Error; }
            private set { SetProperty(ref _Error, value); }
        }

        public string UpTime
        {
            get { return _UpTime; }
            private set { SetProperty(ref _UpTime, value); }
        }
        #endregion

        #region Methods
        private void OnElapsedChanged(ElapsedChangedEventArgs e)
        {
            // The hh format shows only the hours within a day: 1 day, 2 hours, 3 minutes and 4
            // seconds appears as 02:03:04.
            Elapsed = e.Value.ToString(@"hh\:mm\:ss");
        }

        private void OnStatusChanged(StatusChangedEventArgs e)
        {
            Status = e.Value;
        }

        private void OnErrorChanged(ErrorChangedEventArgs e)
        {
            Error = e.Value;
        }

        private void OnUpTimeChanged(UpTimeChangedEventArgs e)
        {
            // Unlike Elapsed, days are kept: the same span of 1 day, 2 hours, 3 minutes and 4
            // seconds appears as 1.02:03:04.
            UpTime = e.Value.ToString(@"d\.hh\:mm\:ss");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second Dispose does nothing, so the unsubscribes and the inner disposal run at
            // most once.
            if (_Disposed)
                return;

            if (disposing)
            {
                _IsBusyViewModel?.Dispose();
                EventAggregator?.GetEvent<ElapsedChangedEvent>().Unsubscribe(OnElapsedChanged);
                EventAggregator?.GetEvent<StatusChangedEvent>().Unsubscribe(OnStatusChanged);
                EventAggregator?.GetEvent<ErrorChangedEvent>().Unsubscribe(OnErrorChanged);
                EventAggregator?.GetEvent<UpTimeChangedEvent>().Unsubscribe(OnUpTimeChanged);
            }
            _Disposed = true;
        }
        #endregion
    }
}
