using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using Prism.Mvvm;

namespace Belrador.MVVM.Commands
{
    [ExcludeFromCodeCoverage]
    public class BelradorCommand : BindableBase, System.Windows.Input.ICommand, IDisposable
    {
        #region Protected Fields
        protected readonly Func<object, bool> _canExecuteMethod;
        protected readonly Func<object, Task> _executeMethod;
        #endregion Protected Fields

        #region Private Fields
        /// <summary>
        /// Created in Initialize and set to null only by Dispose, so CanExecute reports false once
        /// the command is disposed.
        /// </summary>
        private BackgroundWorker _BackgroundWorker;
        private bool _IsEnabled;
        private readonly bool _IsPerformedOnUI;
        private bool _IsBusy;
        private bool _Disposed;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="BelradorCommand"/> class. It will always be enabled.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        public BelradorCommand(Action<object> executeMethod)
        {
            this._executeMethod = (x) => { executeMethod(x); return Task.Delay(0); }; 
            this._canExecuteMethod = null;
            this._IsPerformedOnUI = false;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BelradorCommand"/> class. It will always be enabled.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        public BelradorCommand(Action<object> executeMethod, bool isPerformedOnUI)
        {
            this._executeMethod = (x) => { executeMethod(x); return Task.Delay(0); };
            this._canExecuteMethod = null;
            this._IsPerformedOnUI = isPerformedOnUI;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BelradorCommand"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        /// <param name="canExecuteMethod">The can execute method.</param>
        public BelradorCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            this._executeMethod = (x) => { executeMethod(x); return Task.Delay(0); };
            this._canExecuteMethod = (x) => canExecuteMethod(x);
            this._IsPerformedOnUI = false;
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BelradorCommand"/> class.
        /// </summary>
        /// <param name="executeMethod">The execute method.</param>
        /// <param name="canExecuteMethod">The can execute method.</param>
        public BelradorCommand(Action<object> executeMethod, Func<object, bool> canExecuteMethod, bool isPerformedOnUI)
        {
            this._executeMethod = (x) => { executeMethod(x); return Task.Delay(0); };
            this._canExecuteMethod = (x) => canExecuteMethod(x);
            this._IsPerformedOnUI = isPerformedOnUI;
            Initialize();
        }
        #endregion Public Constructors

        #region Public Events

        /// <summary>
        /// Event implementation for ICommand
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raised when the execution is completed.
        /// </summary>
        public event EventHandler Completed;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            private set { SetProperty(ref _IsEnabled, value); }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Determines whether this instance can execute the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // The checks run cheapest first; the caller's predicate only runs while the command is
            // enabled, alive and idle.
            if (!IsEnabled)
                return false;

            if (_BackgroundWorker == null)
                return false;

            // A second invocation is refused while a run is in progress, so one command never runs
            // its action twice at the same time.
            if (_BackgroundWorker.IsBusy)
                return false;

            if (_canExecuteMethod != null)
                return _canExecuteMethod(parameter);

            return true;
        }

        /// <summary>
        /// Executes the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Execute(object parameter)
        {
            if (_executeMethod == null)
                return;

            // RunWorkerAsync throws if the worker is already busy; this guard turns a repeated
            // Execute into a no-op. Execute after Dispose throws because the worker is null.
            if (!_BackgroundWorker.IsBusy)
                _BackgroundWorker.RunWorkerAsync(parameter);
        }

        /// <summary>
        /// Raises the can execute changed event.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // Handlers are always invoked on the WPF dispatcher thread, because DoWork raises this
            // from a background thread. Without a running Application nothing is raised.
            if (CanExecuteChanged != null && Application.Current != null && Application.Current.Dispatcher != null)
            {
                // Invoke is synchronous, so the background thread waits until every handler has
                // finished.
                Application.Current.Dispatcher.Invoke
                (
                    () => CanExecuteChanged(null, new EventArgs())
                );
            }
        }

        /// <summary>
        /// Raises the completed event.
        /// </summary>
        private void RaiseCompleted()
        {
            if (Completed != null && Application.Current != null && Application.Current.Dispatcher != null)
            {
                Application.Current.Dispatcher.Invoke
                (
                    () => Completed(null, new EventArgs())
                );
            }
        }

        /// <summary>
        /// Disables this instance.
        /// </summary>
        public void Disable()
        {
            SetIsEnabled(false);
        }

        /// <summary>
        /// Enables this instance.
        /// </summary>
        public void Enable()
        {
            SetIsEnabled(true);
        }

        /// <summary>
        /// Sets whether or not this command is enabled.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        private void SetIsEnabled(bool value)
        {
            IsEnabled = value;
            RaiseCanExecuteChanged();
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            IsEnabled = true;
            // Progress reporting and cancellation are switched on, but nothing in this class
            // reports progress or cancels.
            _BackgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            if (_BackgroundWorker != null )
            {
                _BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BgMain_DoWork);
                _BackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BgMain_ProgressChanged);
                _BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BgMain_RunWorkerCompleted);
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (_BackgroundWorker != null)
            {
                _BackgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(BgMain_DoWork);
                _BackgroundWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(BgMain_ProgressChanged);
                _BackgroundWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(BgMain_RunWorkerCompleted);
            }
        }

        #endregion Private Methods

        #region Private Properties

        /// <summary>
        /// Gets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is busy; otherwise, <c>false</c>.
        /// </value>
        public bool IsBusy
        {
            get { return _IsBusy; }
            private set { SetProperty(ref _IsBusy, value); }
        }

        #endregion Private Properties

        #region Private Methods

        /// <summary>
        /// Handles the DoWork event of the BgMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void BgMain_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a thread pool thread; IsBusy raises PropertyChanged from that thread.
            IsBusy = true;
            RaiseCanExecuteChanged();
            // With isPerformedOnUI the worker thread stays blocked while the action runs on the
            // dispatcher, so the action can touch UI objects but the UI thread is busy for its
            // whole duration.
            if (!_IsPerformedOnUI)
                _executeMethod(e.Argument);
            else
                Application.Current.Dispatcher.Invoke(_executeMethod, e.Argument);
            
            // Any exception thrown by the action is caught by BackgroundWorker and handed to
            // RunWorkerCompleted in e.Error, where it stops Completed from being raised.
            e.Result = true;
        }

        /// <summary>
        /// Handles the ProgressChanged event of the BgMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void BgMain_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Handles the RunWorkerCompleted event of the BgMain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        private void BgMain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted arrives on the thread that started the worker when it has a
            // synchronization context, normally the UI thread.
            IsBusy = false;
            RaiseCanExecuteChanged();
            if (e.Error == null)
                RaiseCompleted();
        }

        #endregion Private Methods

        #region Public Dispose and Destructor
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer only marks the instance disposed; managed members such as the worker are
        /// left to their own finalization.
        /// </summary>
        ~BelradorCommand()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {   
            if (_Disposed)
                return;

            if (disposing)
            {
                UnsubscribeFromEvents();
                if (_BackgroundWorker != null)
                    _BackgroundWorker.Dispose();
                _BackgroundWorker = null;
            }

            _Disposed = true;
        }
        #endregion Public Dispose and Destructor
    }
}
