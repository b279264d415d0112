/*
 * Works out whether a display should be shown: IsVisible is true only when the configuration's
 * E7200Value equals E7200Types.Is7200Cts. The internal constructor stores the configuration,
 * computes the flag once, then subscribes to the configuration's PropertyChanged so later changes
 * to E7200Value recompute it. Dispose undoes the subscription and also disposes the configuration
 * object, so callers must not use that configuration afterwards. The parameterless constructor
 * serves the designer, leaves the configuration null and just forces IsVisible to true.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Modules.Configuration.ViewModels;
using Prism.Events;

namespace BelraRa.Modules.Display.ViewModels
{
    [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
    public sealed class CtsDisplayViewModel : BelradorViewModelBase, IDisposable
    {
        #region -- Private Fields --
        private readonly ConfigurationSub _Configuration;
        private bool _IsVisible;
        private bool _Disposed;
        #endregion

        #region -- Constructors --

        /// <summary>
        /// Dummy Viewmodel for Designer
        /// </summary>
        public CtsDisplayViewModel() : base(null)
        {
            // With no configuration to read, the flag is forced on so the designer renders the
            // content.
            IsVisible = true;
            if (IsDesignTime)
                return;
        }

        /// <summary>
        /// Build DisplayViewmodel
        /// </summary>
        /// <param name="eventAggregator"></param>
        internal CtsDisplayViewModel(IEventAggregator eventAggregator, DisplayViewModel displayViewModel,
            ConfigurationSub configSub) : base(eventAggregator)
        {
            // In design mode nothing is stored or subscribed, so _Configuration stays null and the
            // later null checks in subscribe and unsubscribe apply.
            if (IsDesignTime)
                return;

            _Configuration = configSub;
            // configSub must not be null here, because SetIsVisible reads it without a check; the
            // flag is set before subscribing so it is correct from the start.
            SetIsVisible();


            SubscribeToEvents();
        }

        #endregion

        #region -- Public Properties --

        public bool IsVisible
        {
            get => _IsVisible;
            // Private setter: only SetIsVisible and the designer constructor change the flag.
            private set => SetProperty(ref _IsVisible, value);
        }

        #endregion

        #region -- Private Methods --
        private void SubscribeToEvents()
        {
            if (_Configuration != null)
                _Configuration.PropertyChanged += _Configuration_PropertyChanged;
        }

        private void UnsubscribeFromEvents()
        {
            if (_Configuration != null)
                _Configuration.PropertyChanged -= _Configuration_PropertyChanged;
        }

        private void _Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to any other configuration property are ignored, so visibility depends on
            // E7200Value alone.
            if (e.PropertyName == nameof(_Configuration.E7200Value)) SetIsVisible();
        }

        private void SetIsVisible()
        {
            // For example, Is7200Cts gives true, and every other E7200Types value gives false.
            IsVisible = _Configuration.E7200Value == E7200Types.Is7200Cts;
        }
        #endregion

        #region -- IDisposable Implementation --

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Guards the cleanup so a second Dispose call neither unsubscribes nor disposes the
            // configuration again.
            if (!_Disposed)
            {
                if (disposing)
                {
                    //Dispose managed resources
                    UnsubscribeFromEvents();

                    _Configuration?.Dispose();
                }

                //There are no unmanaged resources to dispose
            }

            _Disposed = true;
        }
        #endregion
    }
}
