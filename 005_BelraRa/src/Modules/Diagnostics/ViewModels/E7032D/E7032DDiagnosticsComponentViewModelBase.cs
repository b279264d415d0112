/*
 * Shared base for the 7032D diagnostics panels. It holds the rotary autosampler's 7032D
 * instrument, taken from the Instrument model, and enables commands only while that instrument is
 * communicating. It also turns command parameters into booleans and disposes the instrument once
 * when it is disposed.
 */
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public abstract class E7032DDiagnosticsComponentViewModelBase : BelradorViewModelBase, IDisposable
    {
        #region Fields

        private readonly Instrument7032D _Instrument;

        private bool _Disposed;

        #endregion

        #region Constructors

        public E7032DDiagnosticsComponentViewModelBase() { }

        internal E7032DDiagnosticsComponentViewModelBase(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            _Instrument = instrument.RotaryAutoSamplers.Instrument7032D;
        }

        #endregion

        #region Methods

        internal bool CanExecute(object arg)
        {
            return _Instrument.IsCommunicating;
        }

        /// <summary>
        /// Parses the argument's text as a boolean, ignoring case. Null, or any text other than
        /// true or false, yields false, so "True" gives true and "1" gives false.
        /// </summary>
        internal bool GetBoolParameter(object arg)
        {
            if (arg is null)
                return false;

            if (!(bool.TryParse(arg.ToString(), out bool value)))
                return false;

            return value;
        }

        #region IDisposable Implementation

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);

            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so this view model disposes the
            // instrument at most once.
            if (_Disposed)
                return;

            if (disposing)
            {
                // Dispose of managed resources.
                _Instrument?.Dispose();
            }

            _Disposed = true;
        }

        #endregion

        #endregion
    }
}
