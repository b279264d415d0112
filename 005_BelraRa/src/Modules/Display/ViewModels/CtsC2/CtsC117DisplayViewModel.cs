/*
 * Exposes whether the CTS C117 display is shown, from Is7200CtsC117 on the E7200Value of a
 * ConfigurationSub. The runtime constructor takes that ConfigurationSub from the caller, sets
 * IsVisible once, and then listens to its PropertyChanged so that later E7200Value changes
 * recompute it. Dispose removes the handler and disposes the held ConfigurationSub. The
 * parameterless constructor builds its own ConfigurationSub and forces IsVisible to true.
 */
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Properties;
using System;
using System.ComponentModel;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace BelraRa.Modules.Display.ViewModels.CtsC2
{
    public sealed class CtsC117DisplayViewModel : BelradorViewModelBase, IDisposable
    {
        private readonly ConfigurationSub _Configuration;
        private bool _IsVisible;

        public CtsC117DisplayViewModel()
            : base(null)
        {
            _Configuration = new ConfigurationSub();

            // Design-time instances are shown without evaluating the configuration.
            IsVisible = true;
        }

        internal CtsC117DisplayViewModel(IEventAggregator eventAggregator, DisplayViewModel displayViewModel, ConfigurationSub configSub)
            : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            _Configuration = configSub;

            // Visibility is computed before subscribing, so the view starts in the right state
            // even if E7200Value never changes.
            SetIsVisible();
            SubscribeToEvents();
        }

        #region Properties

        public bool IsVisible
        {
            get => _IsVisible;
            private set => SetProperty(ref _IsVisible, value);
        }

        #endregion Properties

        #region Methods

        private void SubscribeToEvents()
        {
            _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            _Configuration.PropertyChanged -= _Configuration_PropertyChanged;
        }

        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only E7200Value affects visibility; changes to any other property are ignored.
            if (e.PropertyName == nameof(ConfigurationSub.E7200Value))
            {
                SetIsVisible();
            }
        }

        private void SetIsVisible()
        {
            IsVisible = _Configuration.E7200Value.Is7200CtsC117();
        }

        #endregion Methods

        #region Disposing

        private bool _Disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // _Disposed turns every call after the first into a no-op.
            if (!_Disposed)
            {
                if (disposing)
                {
                    UnsubscribeFromEvents();

                    // The ConfigurationSub is disposed here even when it came in through the
                    // constructor.
                    _Configuration?.Dispose();
                }
                _Disposed = true;
            }
        }

        #endregion Disposing
    }
}
