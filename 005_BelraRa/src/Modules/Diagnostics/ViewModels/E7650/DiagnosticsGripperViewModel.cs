/*
 * Exposes four robot gripper actions (raise, lower, switch on, switch off) as bindable commands
 * for a diagnostics view. All four share one CanExecute tied to the instrument's communicating
 * flag. Each communication event from the aggregator makes bound controls re-query that state.
 * Exceptions from the robot are caught and only their message is sent through the error publisher.
 * Dispose unsubscribes from the communication event and disposes the publisher.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Commands;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7650
{
    public class DiagnosticsGripperViewModel : BelradorViewModelBase
    {
        private ErrorPublisher _ErrorPublisher;
        private readonly InstrumentE7650 _Instrument;
        private bool _Disposed;
        


        /// <summary>
        /// Design-time constructor: the instrument, publisher and commands are never assigned, so
        /// the command properties stay null.
        /// </summary>
        public DiagnosticsGripperViewModel() : base(null)
        {
            if (IsDesignTime)
            {
                
            }
        }

        /// <summary>
        /// In design mode this returns before anything is set up. Otherwise the commands are
        /// created after the subscription, all sharing CanExecute, so they are enabled and disabled
        /// together.
        /// </summary>
        internal DiagnosticsGripperViewModel(IEventAggregator eventAggregator, InstrumentE7650 instrument) : base(eventAggregator)
        {
            if (IsDesignTime) return;
            _Instrument = instrument;
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "FixedPositionsViewModel", "Default");
            SubscribeToEvents();

            GripperUpCommand = new BelradorCommand(GripperUpExecute, CanExecute);
            GripperDownCommand = new BelradorCommand(GripperDownExecute, CanExecute);
            GripperOnCommand = new BelradorCommand(GripperOnExecute, CanExecute);
            GripperOffCommand = new BelradorCommand(GripperOffExecute, CanExecute);
        }

        public BelradorCommand GripperDownCommand { get; private set; }

        public BelradorCommand GripperOffCommand { get; private set; }

        public BelradorCommand GripperOnCommand { get; private set; }

        public BelradorCommand GripperUpCommand { get; private set; }

        /// <summary>
        /// Returns false when no instrument was supplied; otherwise it returns the instrument's
        /// live communicating flag, read again each time CanExecuteChanged is raised.
        /// </summary>
        private bool CanExecute(object arg)
        {
            if (_Instrument == null) return false;
            return _Instrument.IsCommunicating;
        }

        /// <summary>
        /// The event payload is ignored. Any communication event just asks the UI to re-query
        /// CanExecute for all four commands.
        /// </summary>
        private void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            GripperUpCommand.RaiseCanExecuteChanged();
            GripperDownCommand.RaiseCanExecuteChanged();
            GripperOnCommand.RaiseCanExecuteChanged();
            GripperOffCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// LowerGripper is called with an empty string. A failure is reduced to its message and
        /// published instead of propagating to the binding.
        /// </summary>
        private void GripperDownExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.LowerGripper(string.Empty);
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
            
        }

        private void GripperOffExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.GripperOff();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        private void GripperOnExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.GripperOn();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        private void GripperUpExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.RaiseGripper();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        private void SubscribeToEvents()
        {
            EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationEventCallBack);
        }

        private void UnsubscribeFromEvents()
        {
            EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(CommunicationEventCallBack);
        }


        #region IDisposable Support

        /// <summary>
        /// Finalizer path: with disposing false, only the publisher reference is dropped and the
        /// flag set. Unsubscribing and disposing the publisher happen only through Dispose().
        /// </summary>
        ~DiagnosticsGripperViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _Disposed flag turns repeated calls into no-ops. With disposing true, the publisher
        /// is disposed and the communication handler detached before the reference is cleared.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            if (disposing)
            {
                _ErrorPublisher?.Dispose();
                UnsubscribeFromEvents();
                
            }

            _ErrorPublisher = null;
            _Disposed = true;
        }

        #endregion
    }
}
