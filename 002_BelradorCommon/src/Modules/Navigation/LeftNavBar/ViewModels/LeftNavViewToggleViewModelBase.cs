/*
 * Holds a visibility flag for a view and a command that flips it, for a left navigation toggle to
 * bind to. Derived classes extend cleanup by overriding Dispose(bool).
 */
using System;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Prism.Events;

namespace Belrador.Common.Modules.Navigation.LeftNavBar.ViewModels
{
    /// <summary>
    /// A view that a left navigation toggle shows and hides.
    /// </summary>
    public abstract class LeftNavViewToggleViewModelBase : BelradorViewModelBase, IDisposable
    {
        private bool _IsViewVisible;
        private bool _Disposed;

        protected LeftNavViewToggleViewModelBase() : this(null)
        {
        }

        protected LeftNavViewToggleViewModelBase(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            // Each execution inverts IsViewVisible; the command parameter is ignored.
            ViewToggleCommand = new BelradorCommand(o => IsViewVisible = !IsViewVisible);
        }

        public BelradorCommand ViewToggleCommand { get; }

        public bool IsViewVisible
        {
            get { return _IsViewVisible; }
            set { SetProperty(ref _IsViewVisible, value); }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once. The command is disposed only on the path from Dispose, where disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
                ViewToggleCommand.Dispose();
            _Disposed = true;
        }
    }
}
