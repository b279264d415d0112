using System;
using System.Collections.Generic;
using Belrador.Common.Modules.Process.Commands;
using Belrador.Common.Modules.StepStatus.Events;
using Belrador.Common.Modules.StepStatus.Models;
using Belrador.Common.Modules.Timers;
using Belrador.MVVM.Commands;
using Prism.Events;

namespace Belrador.Common.Modules.Process
{
    /// <summary>
    /// A procedure made of steps that run one after another. Start runs PerformProcess on the
    /// calling thread (StartCommand runs it in the background), and the process is busy until it
    /// returns. PerformWork runs one step to its end; Stop, Skip and Continue act on the step that
    /// is running, also inside a sub-process.
    /// </summary>
    public abstract class ProcessBase : IProcessCommands, IDisposable
    {
        #region Fields
        private readonly object _Lock = new object();
        private TimerBase _CurrentStep;
        private ProcessBase _SubProcess;
        private bool _IsStopRequested;
        private bool _Disposed;
        #endregion

        #region Constructors
        /// <summary>
        /// A process named after its class, in the "Default" group.
        /// </summary>
        protected ProcessBase(IEventAggregator eventAggregator)
            : this(eventAggregator, null, "Default")
        {
        }

        protected ProcessBase(IEventAggregator eventAggregator, string name, string processGroup)
        {
            EventAggregator = eventAggregator;
            Name = name ?? GetType().Name;
            ProcessGroup = processGroup;
            ProcessStatusPublisher = new ProcessStatusPublisher(eventAggregator, Name, ProcessGroup);

            StartCommand = new BelradorCommand(Start);
            StopCommand = new BelradorCommand(o => Stop());
            SkipCommand = new BelradorCommand(o => Skip());
            ContinueCommand = new BelradorCommand(o => Continue());
        }
        #endregion

        #region Properties
        /// <summary>
        /// The name of the process (its class name unless given); events of this process carry
        /// it as their filter.
        /// </summary>
        public string Name { get; }

        public string ProcessGroup { get; }

        public bool IsBusy { get; private set; }

        public BelradorCommand StartCommand { get; }

        public BelradorCommand StopCommand { get; }

        public BelradorCommand SkipCommand { get; }

        public BelradorCommand ContinueCommand { get; }

        protected IEventAggregator EventAggregator { get; }

        protected IProcessStatusPublisher ProcessStatusPublisher { get; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the process with the given argument unless it is already running. The busy state
        /// is published on entry and cleared on exit, also when the process throws; the exception
        /// message becomes the process error.
        /// </summary>
        public void Start(object arg)
        {
            lock (_Lock)
            {
                if (IsBusy)
                    return;
                IsBusy = true;
                _IsStopRequested = false;
            }

            ProcessStatusPublisher.SetIsBusy(true);
            try
            {
                PerformProcess(arg);
            }
            catch (Exception ex)
            {
                SetError(ex.Message);
            }
            finally
            {
                lock (_Lock)
                {
                    _CurrentStep = null;
                    _SubProcess = null;
                    IsBusy = false;
                }
                ProcessStatusPublisher.SetIsBusy(false);
            }
        }

        /// <summary>
        /// Cancels the running step; PerformWork then returns false and runs no further step until
        /// the process has cleaned up.
        /// </summary>
        public void Stop()
        {
            TimerBase step;
            ProcessBase subProcess;
            lock (_Lock)
            {
                _IsStopRequested = true;
                step = _CurrentStep;
                subProcess = _SubProcess;
            }

            subProcess?.Stop();
            step?.Cancel();
        }

        /// <summary>
        /// Ends the running step as skipped; the process goes on with its next step.
        /// </summary>
        public void Skip()
        {
            GetRunningStep()?.RequestSkip();
        }

        /// <summary>
        /// Lets a step that waits for the operator go on, if it allows that.
        /// </summary>
        public void Continue()
        {
            GetRunningStep()?.RequestContinue();
        }

        public void Enable()
        {
            StartCommand.Enable();
        }

        public void Disable()
        {
            StartCommand.Disable();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The steps of the process. Returns true when the run was cancelled or failed.
        /// </summary>
        protected abstract bool PerformProcess(object arg);

        protected bool PerformWork(TimerBase step)
        {
            return PerformWork(step, null);
        }

        /// <summary>
        /// Runs the step until it ends and then disposes it. The call-back gets the step once it
        /// has ended. Returns false when the step errored or was cancelled, or when the process is
        /// being stopped (then the step is not started).
        /// </summary>
        protected bool PerformWork(TimerBase step, Action<object> callBack)
        {
            lock (_Lock)
            {
                if (_IsStopRequested)
                {
                    step.Dispose();
                    return false;
                }
                _CurrentStep = step;
            }

            try
            {
                bool result = step.Run();
                callBack?.Invoke(step);
                return result;
            }
            finally
            {
                lock (_Lock)
                    _CurrentStep = null;
                step.Dispose();
            }
        }

        /// <summary>
        /// Runs another process's steps inside this one, so that this process's commands reach
        /// them. Returns what its PerformProcess returns (true when cancelled or failed).
        /// </summary>
        protected bool StartSubProcess(ProcessBase process, object arg)
        {
            lock (_Lock)
            {
                if (_IsStopRequested)
                    return true;
                _SubProcess = process;
            }

            try
            {
                return process.PerformProcess(arg);
            }
            finally
            {
                lock (_Lock)
                    _SubProcess = null;
                process.Dispose();
            }
        }

        protected void SetStatus(string value)
        {
            ProcessStatusPublisher.SetStatus(value);
        }

        protected void SetError(string value)
        {
            ProcessStatusPublisher.SetError(value);
        }

        /// <summary>
        /// Publishes the steps of this process for a column of the step display.
        /// </summary>
        protected void PublishStepItems(IEnumerable<StepItem> stepItems, int column)
        {
            EventAggregator?.GetEvent<StepItemsAddedEvent>().Publish(new StepItemsAddedEventArgs(stepItems, column, Name, ProcessGroup, this));
        }

        /// <summary>
        /// Ends a run: forgets the stop request and the step time shown.
        /// </summary>
        protected virtual void CleanUp()
        {
            lock (_Lock)
            {
                _IsStopRequested = false;
                _CurrentStep = null;
            }
            ProcessStatusPublisher.SetElapsed(TimeSpan.Zero);
        }
        #endregion

        #region Private Methods
        private TimerBase GetRunningStep()
        {
            lock (_Lock)
            {
                if (_SubProcess != null)
                    return _SubProcess.GetRunningStep();
                return _CurrentStep;
            }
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
                StartCommand.Dispose();
                StopCommand.Dispose();
                SkipCommand.Dispose();
                ContinueCommand.Dispose();
                ProcessStatusPublisher.Dispose();
            }
            _Disposed = true;
        }
        #endregion
    }
}
