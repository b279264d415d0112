/*
 * Tracks whether the CTS C2 display is visible by evaluating Is7200CtsC2 on the E7200Value of a
 * ConfigurationSub. At runtime the ConfigurationSub comes from the caller. IsVisible is computed
 * once in the constructor and again whenever that object reports an E7200Value change. Dispose
 * detaches the handler and disposes the ConfigurationSub. The parameterless constructor creates a
 * fresh ConfigurationSub and shows the view.
 */
using BelraRa.Infrastructure.Extensions;
using BelraRa.Modules.Configuration.ViewModels;
using System.ComponentModel;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;
using System;

namespace BelraRa.Modules.Display.ViewModels.CtsC2
{

    public sealed class CtsC2DisplayViewModel : BelradorViewModelBase, IDisposable
    {
        private readonly ConfigurationSub _Configuration;
        private bool _IsVisible;

        public CtsC2DisplayViewModel()
            : base(null)
        {
            _Configuration = new ConfigurationSub();

            IsVisible = true;
        }

        internal CtsC2DisplayViewModel(IEventAggregator eventAggregator, DisplayViewModel displayViewModel, ConfigurationSub configSub)
            : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            _Configuration = configSub;

            // Computing IsVisible before subscribing gives the correct initial state without
            // waiting for a change event.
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

        /// <summary>
        /// Visibility is recomputed only when the changed property is E7200Value.
        /// </summary>
        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ConfigurationSub.E7200Value))
            {
                SetIsVisible();
            }
        }

        private void SetIsVisible()
        {
            IsVisible = _Configuration.E7200Value.Is7200CtsC2();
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
         if (!_Disposed)
         {
             if (disposing)
             {
                 // The handler is removed before the ConfigurationSub is disposed, so this
                 // instance stops reacting to it first.
                 UnsubscribeFromEvents();

                 _Configuration?.Dispose();
             }
             _Disposed = true;
         }
     }

        #endregion Disposing
    }
}
