/*
 * Drives the 7032D stream-select rotary valve from the diagnostics panel. Its commands move the
 * valve to a chosen position, rotate it a full turn, jog it by fixed step counts, or run a
 * 50-rotation test that can be stopped midway. Progress and errors appear in StreamValveMessage,
 * and the rotation test also sends them to the status publisher. The test and its stop command
 * share the _AbortRotationTests flag and the StopTestRotationCanExecute property, which enables
 * the stop command only while the test runs. Initialize must run before any command is used,
 * because it creates the publisher and the commands.
 */
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.ApplicationStatus.Publishers;
using Belrador.Common.Utils;
using Belrador.Instruments.AutoSamplers.Rotary.Instruments.E7032D;
using Belrador.Instruments.AutoSamplers.Rotary.Enums;
using Belrador.Instruments.AutoSamplers.Rotary.Interfaces.E7032D;
using Belrador.MVVM.Commands;
using Belrador.MVVM.ViewModels.Base;
using BelraRa.Models.Instruments;
using Prism.Events;
using System;
using System.Threading.Tasks;

namespace BelraRa.Modules.Diagnostics.ViewModels.E7032D
{
    public partial class E7032DDiagnosticsPositionViewModel : BelradorViewModelBase, IDisposable
    {
        #region Fields

        private readonly Instrument7032D _Instrument7032D;

        private StatusPublisher _StatusPublisher;

        private E7032Positions _E7032Position;

        private string _StreamValveMessage;

        /// <summary>
        /// Set by the stop command and checked once per rotation by the test loop, which then
        /// aborts.
        /// </summary>
        private bool _AbortRotationTests;

        private bool _CanStopTestRotationExecute;

        #endregion

        #region Constructors

        public E7032DDiagnosticsPositionViewModel()
        {
            if (IsDesignTime)
            {
                return;
            }
        }

        internal E7032DDiagnosticsPositionViewModel(IEventAggregator eventAggregator, Instrument instrument)
            : base(eventAggregator)
        {
            if (IsDesignTime)
                return;

            _Instrument7032D = instrument.RotaryAutoSamplers.Instrument7032D;

            Initialize();
        }

        #endregion

        #region Properties

        public I7032DVoltageSensors VoltageSensors { get; private set; }

        public BelradorCommand FullRotationStreamCommand { get; private set; }

        public BelradorCommand GoToStreamPositionCommand { get; private set; }

        public BelradorCommand ManualTowerControlNegativeCommand { get; private set; }

        public BelradorCommand ManualTowerControlPositiveCommand { get; private set; }

        public BelradorCommand TestStreamStepAccuracyCommand { get; private set; }

        public BelradorCommand StopStreamSelectRotationTestCommand { get; private set; }

        public E7032Positions E7032Position
        {
            get { return _E7032Position; }
            set { SetProperty(ref _E7032Position, value); }
        }

        public string StreamValveMessage
        {
            get { return _StreamValveMessage; }
            private set { SetProperty(ref _StreamValveMessage, value); }
        }

        /// <summary>
        /// A real change re-raises the stop command's CanExecuteChanged, so the command's enabled
        /// state follows the running test; setting the same value raises nothing.
        /// </summary>
        public bool StopTestRotationCanExecute
        {
            get { return _CanStopTestRotationExecute; }
            private set
            {
                if (SetProperty(ref _CanStopTestRotationExecute, value))
                    StopStreamSelectRotationTestCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Methods

        #region Initialization

        private void Initialize()
        {
            VoltageSensors = _Instrument7032D.VoltageSensors;

            _StatusPublisher = new StatusPublisher(EventAggregator);

            GoToStreamPositionCommand = new BelradorCommand(GoToStreamPositionCommandExecute, false);
            ManualTowerControlPositiveCommand = new BelradorCommand(ManualTowerControlPositiveCommandExecute, false);
            ManualTowerControlNegativeCommand = new BelradorCommand(ManualTowerControlNegativeCommandExecute, false);
            FullRotationStreamCommand = new BelradorCommand(FullRotationStreamCommandExecute, false);
            TestStreamStepAccuracyCommand = new BelradorCommand(TestStreamStepAccuracyCommandExecute, false);
            // Only the stop command gets a can-execute callback, and that callback reads
            // StopTestRotationCanExecute.
            StopStreamSelectRotationTestCommand = new BelradorCommand(StopStreamSelectRotationTestCommandExecute, StopStreamSelectCanExecute);
        }

        #endregion

        private bool CanExecute(object arg)
        {
            if (!_Instrument7032D.IsCommunicating)
                return false;

            return true;
        }

        private void StopStreamSelectRotationTestCommandExecute(object obj)
        {
            _AbortRotationTests = true;

            StopTestRotationCanExecute = false;
        }

        private bool StopStreamSelectCanExecute(object arg)
        {
            return StopTestRotationCanExecute;
        }

        private void FullRotationStreamCommandExecute(object arg)
        {
            _Instrument7032D.MoveStreamSelectFullRotation();
        }

        /// <summary>
        /// Resets the valve counters, then calls SetStreamPositionAndGetSuccess repeatedly until it
        /// returns true, showing the instrument's status message before each try. An exception from
        /// either call ends the loop, and its message is shown instead.
        /// </summary>
        private void GoToStreamPosition(E7032Positions position)
        {
            try
            {
                bool bSuccess = false;
                _Instrument7032D.ResetRotaryValveCounters();
                while (!bSuccess)
                {
                    StreamValveMessage = _Instrument7032D.StreamSelectStatusMessage;
                    bSuccess = _Instrument7032D.SetStreamPositionAndGetSuccess(position, true);
                }
                if (bSuccess) StreamValveMessage = "Success";
            }
            catch (Exception ex)
            {
                StreamValveMessage = ex.Message;
            }
        }

        private void GoToStreamPositionCommandExecute(object arg)
        {
            GoToStreamPosition(E7032Position);
        }

        private void ManualTowerControlNegativeCommandExecute(object arg)
        {
            // Jogs by a fixed 10000 steps per press; the positive command below sends the same
            // count with the opposite sign.
            _Instrument7032D.GoSteps7016(10000);
        }

        private void ManualTowerControlPositiveCommandExecute(object arg)
        {
            _Instrument7032D.GoSteps7016(-10000);
        }

        /// <summary>
        /// Runs 50 full rotations, with the counter going from 1 to 50, and checks the abort flag
        /// before each one. After each rotation it waits 6 seconds and refreshes the message every
        /// 500 ms, e.g. "Full Rotation Test: 3 of 50 Waiting 2 (6) secs". An abort returns at once
        /// with "Rotation test aborted".
        /// </summary>
        private void DoStreamSelectFullRotationDiagnostics()
        {
            // Enables the stop command and clears any abort left from a previous run before the
            // loop starts.
            StopTestRotationCanExecute = true;
            _AbortRotationTests = false;

            BelradorStopwatch sw = new BelradorStopwatch();
            for (int iRotationCnt = 1; iRotationCnt < 51; iRotationCnt++)
            {
                if (_AbortRotationTests)
                {
                    string strMsg = "Rotation test aborted";
                    _StatusPublisher.SetValue(strMsg);
                    StreamValveMessage = strMsg;
                    return;
                }

                string strMsg2 = string.Format("Full Rotation Test: {0} of 50", iRotationCnt);
                StreamValveMessage = strMsg2;
                _StatusPublisher.SetValue(StreamValveMessage);

                _Instrument7032D.MoveStreamSelectFullRotation();

                sw.Restart();
                while (sw.Elapsed.TotalSeconds < 6)
                {
                    // N0 shows the elapsed seconds rounded to a whole number with no decimals.
                    StreamValveMessage = strMsg2 + " Waiting " + sw.Elapsed.TotalSeconds.ToString("N0") + " (6) secs";
                    _StatusPublisher.SetValue(StreamValveMessage);
                    // Blocks the calling thread for half a second per refresh, giving about 12
                    // refreshes per rotation (elapsed 0, 0.5 … 5.5 s).
                    Task.Delay(500).Wait();
                }
            }
        }

        private void TestStreamStepAccuracyCommandExecute(object obj)
        {
            DoStreamSelectFullRotationDiagnostics();
        }

        #endregion
    }
}
