/*
 * Exposes oven diagnostics as bindable commands: robot actions that open and close the oven and
 * move an item into or out of it, plus one command that starts or stops the mixing oven. The
 * commands are built without a can-execute predicate, yet each communication event still raises
 * CanExecuteChanged on all five. Robot and mixing-oven exceptions are caught and their messages
 * sent through the error publisher. Dispose unsubscribes from the communication event and disposes
 * the publisher.
 */
using System;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7650
{
    public class DiagnosticsOvenViewModel : BelradorViewModelBase, IDisposable
    {
        private ErrorPublisher _ErrorPublisher;
        private readonly InstrumentE7650 _Instrument;
        private bool _Disposed;

        /// <summary>
        /// Design-time constructor: the instrument, publisher and commands stay null.
        /// </summary>
        public DiagnosticsOvenViewModel() : base(null)
        {
            if (IsDesignTime)
            {
                
            }
        }

        /// <summary>
        /// The instrument is not null-checked. A null instrument makes each Execute method hit a
        /// NullReferenceException, which is caught and published as a message.
        /// </summary>
        internal DiagnosticsOvenViewModel(IEventAggregator eventAggregator, InstrumentE7650 instrument) : base(eventAggregator)
        {
            if (IsDesignTime) return;
            _Instrument = instrument;
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "DiagnosticsOvenViewModel", "Default");
            SubscribeToEvents();

            OpenOvenCommand = new BelradorCommand(OpenOvenExecute);
            CloseOvenCommand = new BelradorCommand(CloseOvenExecute);
            MoveToOvenCommand = new BelradorCommand(MoveToOvenExecute);
            RemoveFromOvenCommand = new BelradorCommand(RemoveFromOvenExecute);
            MixCommand = new BelradorCommand(MixExecute);
        }

        public BelradorCommand CloseOvenCommand { get; private set; }

        public BelradorCommand MixCommand { get; private set; }

        public BelradorCommand MoveToOvenCommand { get; private set; }

        public BelradorCommand OpenOvenCommand { get; private set; }

        public BelradorCommand RemoveFromOvenCommand { get; private set; }

        /// <summary>
        /// Any exception from CloseOven is caught here and only its message reaches the error
        /// publisher.
        /// </summary>
        private void CloseOvenExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.CloseOven();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Ignores the payload and raises CanExecuteChanged on every command so bound controls
        /// re-query.
        /// </summary>
        private void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            OpenOvenCommand.RaiseCanExecuteChanged();
            CloseOvenCommand.RaiseCanExecuteChanged();
            MoveToOvenCommand.RaiseCanExecuteChanged();
            RemoveFromOvenCommand.RaiseCanExecuteChanged();
            MixCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The parameter must render as "True" or "False" (any case); other text does nothing, and
        /// a null parameter is reported through the error publisher.
        /// </summary>
        private void MixExecute(object obj)
        {
            // Like the other actions, failures from the mixing oven are sent to the error
            // publisher.
            try
            {
                // Example: "true", "TRUE" or " true " (surrounding whitespace is trimmed by
                // TryParse) calls Start(50), and "False" calls Stop(). "1" or "on" fails to parse,
                // so nothing is sent to the oven.
                var success = bool.TryParse(obj.ToString(), out bool result);
                if (success)
                {
                    if (result)
                        _Instrument.MixingOven.Start(50);
                    else
                        _Instrument.MixingOven.Stop();
                }
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// The command parameter is ignored; MoveToOven always receives the fixed argument "B1".
        /// </summary>
        private void MoveToOvenExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.MoveToOven("B1");
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Opens the oven through the robot; a failure only publishes its message.
        /// </summary>
        private void OpenOvenExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.OpenOven();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// The command parameter is ignored; RemoveFromOven always receives the same "B1" argument
        /// as MoveToOven.
        /// </summary>
        private void RemoveFromOvenExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.RemoveFromOven("B1");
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

        /// <summary>
        /// Must detach the same handler SubscribeToEvents attached, so the aggregator drops this
        /// instance's callback.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe((CommunicationEventCallBack));
        }

        #region IDisposable Support


        /// <summary>
        /// Finalizer path: only clears the publisher reference and sets the flag. The event
        /// subscription is removed only through Dispose().
        /// </summary>
        ~DiagnosticsOvenViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls return immediately. Managed cleanup disposes the publisher, then detaches
        /// the communication handler.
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
