/*
 * Keeps the latest ErrorChangedEvent text in Error, ignoring filter and group, so each publisher's
 * error replaces the previous one.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.ApplicationStatus.ViewModels
{
    /// <summary>
    /// The last error text published by any process or view model.
    /// </summary>
    public class ErrorViewModel : BelradorViewModelBase, IDisposable
    {
        private string _Error;
        private bool _Disposed;

        public ErrorViewModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Subscribed on the UI thread with a strong reference, so the handler stays alive
            // until Dispose removes it.
            EventAggregator?.GetEvent<ErrorChangedEvent>().Subscribe(OnErrorChanged, ThreadOption.UIThread, true);
        }

        public string Error
        {
            get { return _Error; }
            private set { SetProperty(ref _Error, value); }
        }

        private void OnErrorChanged(ErrorChangedEventArgs e)
        {
            Error = e.Value;
        }

        public void Dispose()
        {
            // Repeated calls return at once, so the unsubscribe runs only once; nothing else is
            // released.
            if (_Disposed)
                return;
            EventAggregator?.GetEvent<ErrorChangedEvent>().Unsubscribe(OnErrorChanged);
            _Disposed = true;
        }
    }
}
