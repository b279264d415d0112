/*
 * Drives robot positioning diagnostics: go to a named position, home, relative X/Y moves and stall
 * clearing, plus a list of selectable positions built from configuration. A ConfigurationSub
 * supplies trays A and B and the fixed-position and oven settings. Its PropertyChanged events
 * reload trays or toggle the fixed C/D and oven positions in the shared Positions collection,
 * which the view sees through that collection's default view. Commands run only while the
 * instrument is communicating; the position, home and move commands are refreshed on each
 * communication event. Dispose detaches both subscriptions and disposes the configuration
 * subscriber and the publisher.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using Belrador.SLX.Events;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Models.Instruments.E7650;
using Prism.Events;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7650
{
    public class DiagnosticsPositionViewModel : BelradorViewModelBase, IDisposable
    {
        /// <summary>
        /// Configuration source owned by this view model and disposed with it.
        /// </summary>
        private readonly ConfigurationSub _ConfigSub;
        private readonly ErrorPublisher _ErrorPublisher;
        private readonly InstrumentE7650 _Instrument;
        private bool _IsFixedEnabled;
        private Positions _PositionsCollection;
        private Position _SelectedItem;
        private bool _Disposed;





        public DiagnosticsPositionViewModel() : base(null)
        {
            if (IsDesignTime)
            {
                // ignore
            }
        }

        /// <summary>
        /// There is no design-time early return here. _ConfigSub must exist before
        /// SubscribeToEvents, which attaches to it only when it is non-null. The collection is
        /// filled from the current trays before its default view is taken.
        /// </summary>
        internal DiagnosticsPositionViewModel(IEventAggregator eventAggregator, InstrumentE7650 instrument) : base(eventAggregator)
        {
            _ErrorPublisher = new ErrorPublisher(eventAggregator, "DiagnosticsPositionViewModel", "Default");
            _ConfigSub = new ConfigurationSub(eventAggregator);
            SubscribeToEvents();
            PositionsCollection = new Positions();
            PositionsCollection.Clear();
            PositionsCollection.SetTrayA(_ConfigSub.TrayA);
            PositionsCollection.SetTrayB(_ConfigSub.TrayB);
            // GetDefaultView returns the view shared by all bindings to this collection instance.
            // If PositionsCollection is later replaced, this getter-only view still wraps the
            // original instance.
            PositionsCollectionView = CollectionViewSource.GetDefaultView(PositionsCollection);
            _Instrument = instrument;

            PositionCommand = new BelradorCommand(PositionExecute, CanExecute);
            HomeCommand = new BelradorCommand(HomeExecute, CanExecute);
            MoveXRelativeCommand = new BelradorCommand(MoveXRelativeExecute, CanExecute);
            MoveYRelativeCommand = new BelradorCommand(MoveYRelativeExecute, CanExecute);
            ClearStallsCommand = new BelradorCommand(ClearStallsExecute, CanExecute);
        }

        public BelradorCommand ClearStallsCommand { get; private set; }

        public BelradorCommand HomeCommand { get; private set; }

        public bool IsFixedEnabled
        {
            get => _IsFixedEnabled;
            set => SetProperty(ref _IsFixedEnabled, value);
        }

        public BelradorCommand MoveXRelativeCommand { get; private set; }

        public BelradorCommand MoveYRelativeCommand { get; private set; }

        public BelradorCommand PositionCommand { get; private set; }

        public Positions PositionsCollection
        {
            get => _PositionsCollection;
            set => SetProperty(ref _PositionsCollection, value);
        }

        public ICollectionView PositionsCollectionView { get; }

        public Position SelectedItem
        {
            get => _SelectedItem;
            set => SetProperty(ref _SelectedItem, value);
        }

        /// <summary>
        /// Returns false without an instrument; otherwise it returns the instrument's current
        /// communicating flag.
        /// </summary>
        private bool CanExecute(object arg)
        {
            if (_Instrument == null) return false;
            return _Instrument.IsCommunicating;
        }

        private void ClearStallsExecute(object obj)
        {
            try
            {
                // Asks the robot to clear stalls; exceptions are caught here.
                _Instrument.RobotCommands.ClearStalls();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The payload is ignored; each communication event makes the UI re-query CanExecute.
        /// </summary>
        private void CommunicationEventCallBack(MultiUnicardCommunicationEventArgs obj)
        {
            PositionCommand.RaiseCanExecuteChanged();
            HomeCommand.RaiseCanExecuteChanged();
            MoveXRelativeCommand.RaiseCanExecuteChanged();
            MoveYRelativeCommand.RaiseCanExecuteChanged();

        }

        /// <summary>
        /// Names starting with "Tray", such as TrayA, reload both trays. Names starting with
        /// "IsFixed", or exactly "OvenType", re-apply all three flags from the current
        /// configuration, not just the changed one. Example: OvenType becoming None calls
        /// SetOvenPositions(false) and also re-sends the current fixed C and D states.
        /// </summary>
        private void ConfigSub_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.StartsWith("Tray"))
            {
                PositionsCollection.SetTrayA(_ConfigSub.TrayA);
                PositionsCollection.SetTrayB(_ConfigSub.TrayB);
            }

            if (e.PropertyName.StartsWith("IsFixed") || e.PropertyName == "OvenType")
            {
                if (_ConfigSub.IsFixedCEnabled)
                    PositionsCollection.SetIsFixedCEnabled(true);
                else
                    PositionsCollection.SetIsFixedCEnabled(false);

                if (_ConfigSub.IsFixedDEnabled)
                    PositionsCollection.SetIsFixedDEnabled(true);
                else
                    PositionsCollection.SetIsFixedDEnabled(false);

                if (_ConfigSub.OvenType != Belrador.Instruments.AutoSamplers.E7650.Enums.OvenTypes.None)
                    PositionsCollection.SetOvenPositions(true);
                else
                    PositionsCollection.SetOvenPositions(false);
            }
        }

        /// <summary>
        /// The gripper is raised before homing. If RaiseGripper throws, Home is skipped and only
        /// the message is published.
        /// </summary>
        private void HomeExecute(object obj)
        {
            try
            {
                _Instrument.RobotCommands.RaiseGripper();
                _Instrument.RobotCommands.Home();
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// The parameter is parsed as a double in the current culture, then Convert.ToInt32 rounds
        /// to the nearest integer with ties to even: "2.5" moves 2, "3.5" moves 4, "-1.7" moves -2.
        /// Unparsable text does nothing. A null parameter or a value beyond the Int32 range throws,
        /// and the message is published.
        /// </summary>
        private void MoveXRelativeExecute(object obj)
        {
            try
            {
                var success = double.TryParse(obj.ToString(), out double result);
                if (success) _Instrument.RobotCommands.MoveXRelative(Convert.ToInt32(result));
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// Uses the same parsing and rounding as the X move, but on the Y axis.
        /// </summary>
        private void MoveYRelativeExecute(object obj)
        {
            try
            {
                var success = double.TryParse(obj.ToString(), out double result);
                if (success) _Instrument.RobotCommands.MoveYRelative(Convert.ToInt32(result));
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// A null parameter returns before the try. Otherwise the parameter's string form is passed
        /// as the position name.
        /// </summary>
        private void PositionExecute(object obj)
        {
            if (obj == null) return;
            try
            {
                _Instrument.RobotCommands.GotoPosition(obj.ToString());
            }
            catch (Exception e)
            {
                _ErrorPublisher.SetValue(e.Message);
            }
        }

        /// <summary>
        /// The configuration handler is attached only when _ConfigSub exists; UnsubscribeFromEvents
        /// mirrors both steps.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (_ConfigSub != null) _ConfigSub.PropertyChanged += ConfigSub_PropertyChanged;
            EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Subscribe(CommunicationEventCallBack);

        }

        private void UnsubscribeFromEvents()
        {
            if (_ConfigSub != null) _ConfigSub.PropertyChanged -= ConfigSub_PropertyChanged;
            EventAggregator?.GetEvent<MultiUnicardCommunicationEvent>().Unsubscribe(CommunicationEventCallBack);

        }

        #region IDisposable Support


        /// <summary>
        /// Finalizer path: only marks the instance disposed; handlers and owned objects are
        /// released only through Dispose().
        /// </summary>
        ~DiagnosticsPositionViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Repeated calls do nothing. With disposing true, handlers are detached first, then the
        /// configuration subscriber and the publisher are disposed.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            if (disposing)
            {
                UnsubscribeFromEvents();
                _ConfigSub?.Dispose();
                _ErrorPublisher?.Dispose();
            }

            _Disposed = true;
        }

        #endregion


    }
}
