using System;
using System.Threading;
using Belrador.Common.Modules.Process;
using Prism.Mvvm;

namespace Belrador.Common.Modules.Timers
{
    /// <summary>
    /// Something that works by ticks: every period (in milliseconds) Tick runs, after
    /// OnTickBeginning, until StopTimer. A step of a process is run by its process: Start, the
    /// ticks, then Finish. An error, a cancel or a timeout also ends the ticks. Status and error
    /// text go out through the process status publisher.
    /// </summary>
    public abstract class TimerBase : BindableBase, IDisposable
    {
        #region Fields
        private readonly object _Lock = new object();
        private readonly ManualResetEventSlim _Stopped = new ManualResetEventSlim(true);
        private readonly int _Period;
        private Timer _Timer;
        private int _IsTicking;
        private bool _IsFinished;
        private bool _Disposed;
        #endregion

        #region Constructors
        protected TimerBase(IProcessStatusPublisher processStatusPublisher, int period)
        {
            ProcessStatusPublisher = processStatusPublisher;
            _Period = period;
            TimerStartTime = DateTime.Now;
            Status = string.Empty;
            Error = string.Empty;
        }
        #endregion

        #region Properties
        public string UniqueId { get; set; }

        public string GroupId { get; set; }

        public string Description { get; set; }

        public string Status { get; private set; }

        public string Error { get; private set; }

        /// <summary>
        /// When the step or timer was started (or the start time was last reset).
        /// </summary>
        public DateTime TimerStartTime { get; private set; }

        public TimeSpan Elapsed => DateTime.Now - TimerStartTime;

        public double TimeOutMinutes { get; set; }

        /// <summary>
        /// When on, the ticks end with OnTimeOut once Elapsed passes TimeOutMinutes.
        /// </summary>
        public bool IsTimeOutEnabled { get; set; }

        public bool IsTimedOut { get; set; }

        public bool IsErrored { get; set; }

        public bool IsSkipped { get; private set; }

        public bool IsCancelled { get; private set; }

        public bool IsTimerRunning => _Timer != null;

        /// <summary>
        /// Whether the step waits for the operator's Continue.
        /// </summary>
        public bool CanContinue { get; set; }

        public bool IsContinueEnabled { get; private set; }

        protected IProcessStatusPublisher ProcessStatusPublisher { get; }
        #endregion

        #region Timer
        /// <summary>
        /// Starts the ticks; the first comes after one period.
        /// </summary>
        public void StartTimer()
        {
            lock (_Lock)
            {
                if (_Disposed || _Timer != null)
                    return;
                _Stopped.Reset();
                _Timer = new Timer(OnTimer, null, _Period, _Period);
            }
        }

        /// <summary>
        /// Stops the ticks; no Tick starts after this returns.
        /// </summary>
        public void StopTimer()
        {
            lock (_Lock)
            {
                if (_Timer == null)
                    return;
                _Timer.Dispose();
                _Timer = null;
                _Stopped.Set();
            }
        }

        /// <summary>
        /// Restarts the time that Elapsed and the timeout count from.
        /// </summary>
        protected void ResetTimerStartTime()
        {
            TimerStartTime = DateTime.Now;
        }

        private void OnTimer(object state)
        {
            // A tick that is still running makes the next one wait for the period after.
            if (Interlocked.Exchange(ref _IsTicking, 1) == 1)
                return;

            try
            {
                if (!IsTimerRunning)
                    return;

                OnTickBeginning();

                if (IsTimeOutEnabled && Elapsed.TotalMinutes > TimeOutMinutes)
                {
                    IsTimedOut = true;
                    OnTimeOut();
                }
                else
                {
                    Tick();
                }
            }
            catch (Exception ex)
            {
                OnErrorThrown(ex);
            }
            finally
            {
                if (IsErrored || IsTimedOut || IsCancelled)
                    StopTimer();
                Interlocked.Exchange(ref _IsTicking, 0);
            }
        }
        #endregion

        #region Step
        /// <summary>
        /// Runs the step to its end on the calling thread: Start, the ticks until StopTimer, then
        /// Finish if the step has not finished itself. True when it ended neither errored nor
        /// cancelled.
        /// </summary>
        internal bool Run()
        {
            if (!Start())
            {
                IsErrored = true;
                return false;
            }

            // A cancel that came while the step was starting keeps it from ticking.
            if (!IsCancelled)
            {
                StartTimer();
                _Stopped.Wait();
            }

            if (!_IsFinished)
                Finish();

            return !IsErrored && !IsCancelled;
        }

        internal void Cancel()
        {
            IsCancelled = true;
            StopTimer();
        }

        internal void RequestSkip()
        {
            Skip();
        }

        internal void RequestContinue()
        {
            if (CanContinue && IsContinueEnabled)
                OnContinue();
        }

        /// <summary>
        /// Begins the step: the time counts from here. False keeps the step from running.
        /// </summary>
        protected virtual bool Start()
        {
            IsSkipped = false;
            IsTimedOut = false;
            _IsFinished = false;
            ResetTimerStartTime();
            return true;
        }

        /// <summary>
        /// Ends the step; the process runs it once the ticks have stopped, unless the step has
        /// already called it.
        /// </summary>
        protected virtual bool Finish()
        {
            _IsFinished = true;
            StopTimer();
            return !IsErrored;
        }

        /// <summary>
        /// Ends the step as skipped, not errored.
        /// </summary>
        protected virtual bool Skip()
        {
            IsSkipped = true;
            StopTimer();
            return true;
        }

        /// <summary>
        /// The operator's Continue: ends the wait of the step.
        /// </summary>
        protected virtual void OnContinue()
        {
            SetIsContinueEnabled(false);
            StopTimer();
        }

        protected void SetIsContinueEnabled(bool value)
        {
            IsContinueEnabled = value;
        }

        protected abstract void Tick();

        /// <summary>
        /// Runs before each tick, also before the timeout check; a derived timer puts here what
        /// every tick needs first (a step keeps the link alive and publishes its elapsed time with
        /// SetElapsed). A plain timer needs nothing.
        /// </summary>
        protected virtual void OnTickBeginning()
        {
        }

        /// <summary>
        /// The step ran longer than TimeOutMinutes: it ends errored.
        /// </summary>
        protected virtual void OnTimeOut()
        {
            IsErrored = true;
            SetError($"{Description} timed out after {TimeOutMinutes} minutes.");
            StopTimer();
        }

        /// <summary>
        /// A tick threw: the message becomes the error and the step ends errored.
        /// </summary>
        protected virtual void OnErrorThrown(Exception ex)
        {
            IsErrored = true;
            SetError(ex.Message);
        }
        #endregion

        #region Status
        protected void SetElapsed(TimeSpan value)
        {
            ProcessStatusPublisher?.SetElapsed(value);
        }

        protected void SetStatus(string value)
        {
            Status = value;
            ProcessStatusPublisher?.SetStatus(value);
        }

        /// <summary>
        /// Publishes the error text. True when it differs from the error held before.
        /// </summary>
        protected bool SetError(string value)
        {
            if (Error == value)
                return false;

            Error = value;
            ProcessStatusPublisher?.SetError(value);
            return true;
        }

        protected void ClearError()
        {
            IsErrored = false;
            SetError(string.Empty);
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                StopTimer();
                _Disposed = true;
                _Stopped.Dispose();
            }
            _Disposed = true;
        }
        #endregion
    }
}
