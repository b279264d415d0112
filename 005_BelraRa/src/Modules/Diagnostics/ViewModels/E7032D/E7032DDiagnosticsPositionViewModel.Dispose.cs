/*
 * Disposal half of the position view model: Dispose(true) releases the 7032D instrument and the
 * status publisher created in Initialize, once only, guarded by the _Disposed flag.
 */
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using System;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public partial class E7032DDiagnosticsPositionViewModel : IDisposable
    {
        #region Fields

        private bool _Disposed;

        #endregion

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
            // Later calls return at once, so this view model never disposes either object twice.
            if (_Disposed)
                return;

            if (disposing)
            {
                // Dispose of managed resources.
                _Instrument7032D?.Dispose();

                _StatusPublisher?.Dispose();
            }

            _Disposed = true;
        }

        #endregion
    }
}
