/*
 * Drives the three rotary valves of an instrument (loop, trap and stream select), choosing which
 * valve motor the instrument powers through text commands and moving each valve through its own
 * controller, which compares a target with an encoder voltage. Current positions are not polled:
 * each voltage sensor's change notification is mapped to a position enum, and the position
 * properties publish an event aggregator message only when that enum changes. SetValves is meant
 * to be called again and again, handling loop, then trap, then stream, and it returns false until
 * every valve has been moved and, while its controller is still cycling, seen at its target on
 * three successive calls. The constructor loads calibration, builds the controllers, resets them
 * and attaches the sensor handlers; Dispose detaches the handlers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.RotaryValvePositions;
using Belrador.IMS.RotaryValvePositions.EightPort;
using Belrador.IMS.Valves;
using Belrador.IMS.Valves.Base;
using Belrador.IMS.Valves.EightPortValve;
using Belrador.IMS.Valves.Exceptions;
using Belrador.IMS.Valves.TwoWayValves;
using Belrador.Instruments.AutoSamplers.Rotary.Events;
using Belrador.MVVM.Models;
using Belrador.SL2.Models.Base;
using BelraRa.Infrastructure.Converters;
using BelraRa.Infrastructure.Directories;
using BelraRa.Infrastructure.Enums;
using BelraRa.Infrastructure.Events;
using BelraRa.Infrastructure.Models;
using BelraRa.Modules.ValveCalibration.ViewModels;
using Prism.Events;

namespace BelraRa.Models.Instruments.E7200.Multi
{
    /// <summary>
    /// Refresh republishes all three positions for late subscribers, and Dispose removes the
    /// handlers the constructor put on the instrument's voltage sensors.
    /// </summary>
    internal class RVController : IDisposable, IRefreshable
    {
        #region Private Fields

        /// <summary>
        /// May be null; each Raise method uses a null-conditional call, so publishing is simply
        /// skipped in that case.
        /// </summary>
        private readonly IEventAggregator _EventAggregator;
        /// <summary>
        /// Source of both the WriteCommand channel used to select the valve motor and the
        /// VoltageSensors read for every position check.
        /// </summary>
        private readonly Instrument7200 _Instrument;

        /// <summary>
        /// When set, SetValves reports success at once without reading sensors or sending any
        /// command.
        /// </summary>
        private readonly bool _IsTestMode;
        private readonly EightPortValveController _StreamValveController;
        /// <summary>
        /// Maps EightPortValvePositions to the position objects the stream controller moves to, and
        /// maps a stream encoder voltage back to a position; filled by
        /// InitializeStreamValvePositions before any lookup.
        /// </summary>
        private readonly EightPortPositionCollection _StreamValvePositions = new EightPortPositionCollection();
        /// <summary>
        /// Gates every Debug.WriteLine trace except the one written just before a
        /// RotaryValveException is rethrown, which always prints.
        /// </summary>
        private readonly bool _VerboseDebugOutput;

        /// <summary>
        /// Counts successive wait checks that found the loop valve at its target while its
        /// controller was cycling; three are needed before the wait ends, and a miss sets it back
        /// to zero.
        /// </summary>
        private int _LoopPositionReachedCounter;
        /// <summary>
        /// Not readonly because it is assigned in InitializeLoopController rather than directly in
        /// the constructor.
        /// </summary>
        private TwoWaySixPortValveController _LoopValveController;
        private LoopValvePositions _LoopValvePosition;

        private int _StreamPositionReachedCounter;
        private EightPortValvePositions _StreamValvePosition;

        private int _TrapPositionReachedCounter;
        /// <summary>
        /// Declared as the base type because the constructor picks an eight-port or ten-port
        /// two-way controller depending on the instrument variant.
        /// </summary>
        private TwoWayValveControllerBase _TrapValveController;
        private TrapValvePositions _TrapValvePosition;
        /// <summary>
        /// Makes Dispose(bool) run its body once, however many times it is called.
        /// </summary>
        private bool _Disposed = false;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Tracks the position of the Loop Stream Valve
        /// </summary>
        public LoopValvePositions LoopValvePosition
        {
            get => _LoopValvePosition;
            private set
            {
                // The sensor handlers call this setter on every voltage change, so this check
                // keeps subscribers from receiving a message unless the decoded position actually
                // differs.
                if (value == _LoopValvePosition)
                    return;

                _LoopValvePosition = value;
                RaiseRotaryLoopValveChangedEvent();
            }
        }

        /// <summary>
        ///     Tracks the position of the Stream Select Valve
        /// </summary>
        public EightPortValvePositions StreamSelectValvePosition
        {
            get => _StreamValvePosition;
            private set
            {
                // Same guard as the loop property: a new stream voltage that decodes to the same
                // position publishes nothing.
                if (value == _StreamValvePosition)
                    return;

                _StreamValvePosition = value;
                RaiseRotaryStreamValveChangedEvent();
            }
        }

        /// <summary>
        ///     Tracks the position of the Trap Valve
        /// </summary>
        public TrapValvePositions TrapValvePosition
        {
            get => _TrapValvePosition;
            private set
            {
                // Same guard for the trap: only a change of decoded trap position publishes an
                // event.
                if (value == _TrapValvePosition)
                    return;

                _TrapValvePosition = value;
                RaiseRotaryTrapValveChangedEvent();
            }
        }

        /// <summary>
        ///     Gets the status message
        /// </summary>
        public string ValveStatusMessage { get; private set; }

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Order matters here: calibration must be loaded before the loop and trap parameters read
        /// from it, all three controllers must exist before Reset calls Reset on each, and the
        /// handlers are attached last because they use the controllers and the stream position
        /// table.
        /// </summary>
        internal RVController(
            IEventAggregator eventAggregator,
            Instrument7200 instrument,
            IMSController controller,
            bool isTestMode = false,
            bool verboseDebugOutput = false)
        {
            _Instrument = instrument;
            _EventAggregator = eventAggregator;
            _IsTestMode = isTestMode;
            _VerboseDebugOutput = verboseDebugOutput;

            // Supplies the target, stall, flow and off voltages and the attempt count for the loop
            // and trap valves; the stream valve takes none of its parameters from here.
            ValvesCalibrationViewModel valveCalibration = new ValvesCalibrationViewModel(eventAggregator);
            valveCalibration.LoadDefaultFile();

            InitializeLoopController(valveCalibration, controller);


            // The Is7200CtsC117 variant gets a ten-port trap controller with its own calibration
            // set, 755000 steps per rotation and a backlash offset of 1; every other variant gets
            // the eight-port trap controller.
            if (instrument.E7200Value.Equals(E7200Types.Is7200CtsC117))
            {
                InitializeTrapController10Port2Way(valveCalibration, controller);
            }
            else
            {
                InitializeTrapController(valveCalibration, controller);

            }
            // The stream position table must be filled before the handlers are attached, since
            // Stream_PropertyChanged looks positions up in it.
            InitializeStreamValvePositions();

            // Unlike the loop and trap, the stream valve uses fixed values only, with a 9 second
            // attempt delay against their 2 seconds.
            var streamValveParameters = new EightPortValveParametersModel("Stream", controller, Paths.Current.Logs)
            {
                VoltageCap = 5,
                StepsPerFullRotation = 703000,
                AttemptDelay = TimeSpan.FromSeconds(9)
            };

            _StreamValveController = new EightPortValveController(streamValveParameters);

            // Starts all controllers and the three reached counters from zero.
            Reset();
            SubscribeToEvents();
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Each access goes back to the instrument, and every .Value below is a separate read, so a
        /// voltage logged in a trace can differ from the one that was just tested.
        /// </summary>
        private VoltageSensors VoltageSensors => _Instrument.VoltageSensors;

        #endregion

        #region Public Methods

        /// <summary>
        /// Selects the motor for the given valve, pauses 250 ms so the selection takes effect, then
        /// sends the raw step count as a decimal string.
        /// </summary>
        public void MoveValve(RotaryValveTypes valve, int steps)
        {
            SetValve(valve);
            Thread.Sleep(250);
            _Instrument.WriteCommand(IMSCommands.SetStepCountFloatSwitch, Convert.ToString(steps));
        }

        /// <summary>
        ///     Invokes refresh for the events for any subscribers to those events. These events are subscribed to by all viewmodels
        ///     that use this command and allows them to update their values or UI as necessary.
        /// </summary>
        public void Refresh()
        {
            // These calls bypass the equality checks in the property setters, so subscribers
            // receive the current positions even when nothing changed.
            RaiseRotaryLoopValveChangedEvent();
            RaiseRotaryTrapValveChangedEvent();
            RaiseRotaryStreamValveChangedEvent();
        }

        /// <summary>
        /// Called by the constructor and after a successful SetValves, so the next sequence of
        /// SetValves calls begins with zero reached counts.
        /// </summary>
        public void Reset()
        {
            _LoopValveController.Reset();
            _TrapValveController.Reset();
            _StreamValveController.Reset();
            _LoopPositionReachedCounter = 0;
            _TrapPositionReachedCounter = 0;
            _StreamPositionReachedCounter = 0;
        }


        /// <summary>
        /// Resets only the controller; _LoopPositionReachedCounter keeps its value.
        /// </summary>
        public void ResetLoopValve()
        {
            _LoopValveController.Reset();
        }


        /// <summary>
        /// Resets only the controller; _StreamPositionReachedCounter keeps its value.
        /// </summary>
        public void ResetStreamValve()
        {
            _StreamValveController.Reset();
        }

        /// <summary>
        /// Motor selection codes sent to the instrument: Off "0", Stream "1", Trap "2", Loop "3". A
        /// value matching no case sends nothing but still pauses.
        /// </summary>
        public void SetValve(RotaryValveTypes valve)
        {
            switch (valve)
            {
                case RotaryValveTypes.Off:
                    _Instrument.WriteCommand(IMSCommands.SetRotaryValveMotorControl, "0");
                    break;
                case RotaryValveTypes.Loop:
                    _Instrument.WriteCommand(IMSCommands.SetRotaryValveMotorControl, "3");
                    break;
                case RotaryValveTypes.Trap:
                    _Instrument.WriteCommand(IMSCommands.SetRotaryValveMotorControl, "2");
                    break;
                case RotaryValveTypes.Stream:
                    _Instrument.WriteCommand(IMSCommands.SetRotaryValveMotorControl, "1");
                    break;
            }

            // Short pause after the selection command so the following move or step command
            // reaches the selected motor.
            Thread.Sleep(50);
        }

        /// <summary>
        /// Returns false as soon as one step is still pending, so callers repeat the call until it
        /// returns true. Example for a loop move: on call 1 the loop is not at target, so it is
        /// moved; if MoveThenPollForSuccess fails the call returns false. While the controller is
        /// cycling, calls 2, 3 and 4 then find it at target with counts 1, 2 and 3; the third
        /// passes the wait and that same call goes on to the trap.
        /// </summary>
        public bool SetValves(
            EightPortValvePositions sv,
            TrapValvePositions tv,
            LoopValvePositions lv)
        {
            if (_IsTestMode)
                return true;

            // The wait check runs before the move check so a valve still settling from an earlier
            // call is confirmed before any new move is considered.
            if (GetIsWaitingForLoopValve(lv))
                return false;

            if (MoveLoopValveAndGetNeedsRecheck(lv))
                return false;

            // The trap is only handled once the loop step has returned without waiting, and the
            // stream only after the trap.
            if (GetIsWaitingForTrapValve(tv))
                return false;

            if (MoveTrapValveAndGetNeedsRecheck(tv))
                return false;

            if (GetIsWaitingForStreamValve(sv))
            {
                return false;
            }

            if (MoveStreamValveAndGetNeedsRecheck(sv))
                return false;

            // Success clears the controllers and counters so a later target sequence does not
            // inherit old reached counts.
            Reset();
            return true;
        }

        /// <summary>
        /// One-shot move outside the SetValves sequence: no Ignore check, no reached counter, and
        /// the controller's result is returned as is.
        /// </summary>
        internal bool SetLoopValvePosition(LoopValvePositions position)
        {
            SetValve(RotaryValveTypes.Loop);
            return _LoopValveController.MoveThenPollForSuccess(
                TwoWayValveConverters.ReturnTwoWayValvePosition(position),
                VoltageSensors.Loop.Value);
        }

        /// <summary>
        /// Converts the enum into the table's position object and uses the overload below.
        /// </summary>
        internal bool SetStreamValvePosition(EightPortValvePositions position)
        {
            return SetStreamValvePosition(_StreamValvePositions.GetPosition(position));
        }

        /// <summary>
        /// Accepts any IRotaryValvePosition, so a caller can move to a position that is not in the
        /// default table.
        /// </summary>
        internal bool SetStreamValvePosition(IRotaryValvePosition position)
        {
            SetValve(RotaryValveTypes.Stream);
            return _StreamValveController.MoveThenPollForSuccess(position, VoltageSensors.Stream.Value);
        }

        internal bool SetTrapValvePosition(TrapValvePositions position)
        {
            SetValve(RotaryValveTypes.Trap);
            return _TrapValveController.MoveThenPollForSuccess(
                TwoWayValveConverters.ReturnTwoWayValvePosition(position),
                VoltageSensors.Trap.Value);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true while the caller must keep waiting: the controller is cycling and the loop
        /// valve has not yet been found at the target on three successive checks. Example: at, at,
        /// not at gives counts 1, 2, 0, so waiting continues.
        /// </summary>
        private bool GetIsWaitingForLoopValve(LoopValvePositions lv)
        {
            // Ignore means the loop valve is left alone, so there is never anything to wait for.
            if (lv == LoopValvePositions.Ignore)
                return false;

            // When the controller is not cycling there is nothing to settle, and the reached
            // counter keeps its value.
            if (!_LoopValveController.IsCycling)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Loop Valve Not Cycling (Do Not Wait)... Target:[" + lv + "] Current:[" +
                        VoltageSensors.Loop.Value.ToString("N3") + "]");
                return false;
            }

            if (_LoopValveController.GetIsAtPosition(
                TwoWayValveConverters.ReturnTwoWayValvePosition(lv),
                VoltageSensors.Loop.Value))
            {
                _LoopPositionReachedCounter++;

                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Loop Valve At Position. Position Reached Count:[" +
                        _LoopPositionReachedCounter +
                        "]... Target:[" + lv + "] Current:[" + VoltageSensors.Loop.Value.ToString("N3") + "]");
            }
            else
            {
                _LoopPositionReachedCounter = 0;
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Loop Valve Not At Position, resetting position reached counter... Target:[" +
                        lv + "] Current:[" + VoltageSensors.Loop.Value.ToString("N3") + "]");
            }

            // Whenever the controller is cycling, the public status shows that controller's
            // message, whether or not the valve was at position.
            ValveStatusMessage = _LoopValveController.CyclingMessage;

            // Three successive hits are required; the call that makes the count reach 3 already
            // stops waiting.
            if (_LoopPositionReachedCounter < 3)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Loop Valve Waiting for Position Reached Counter Threshold. Position Reached Count:[" +
                        _LoopPositionReachedCounter +
                        "]... Target:[" + lv + "] Current:[" + VoltageSensors.Loop.Value.ToString("N3") + "]");
                return true;
            }


            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Loop Valve At Position Success (Do Not Wait) Target:[" + lv + "] Current:[" +
                    VoltageSensors.Loop.Value.ToString("N3") + "]");
            return false;
        }

        /// <summary>
        /// Unlike the loop and trap checks, there is no Ignore case, and the position is decided by
        /// looking up the stream encoder voltage in the position table rather than by asking the
        /// controller.
        /// </summary>
        private bool GetIsWaitingForStreamValve(EightPortValvePositions sv)
        {
            if (!_StreamValveController.IsCycling)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Stream Valve Not Cycling (Do Not Wait)... Target:[" + sv + "] Current:[" +
                        VoltageSensors.Stream.Value.ToString("N3") + "]");
                return false;
            }

            // Compares the table's decoded position, so any voltage the table maps to the target
            // counts as a hit.
            if (_StreamValvePositions.GetPositionByEncoderVoltage(VoltageSensors.Stream.Value).Position == sv)
            {
                _StreamPositionReachedCounter++;

                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Stream Valve At Position. Position Reached Count:[" +
                        _StreamPositionReachedCounter +
                        "]... Target:[" + sv + "] Current:[" + VoltageSensors.Stream.Value.ToString("N3") + "]");
            }
            else
            {
                _StreamPositionReachedCounter = 0;
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Stream Valve Not At Position, resetting position reached counter... Target:[" +
                        sv + "] Current:[" + VoltageSensors.Stream.Value.ToString("N3") + "]");
            }

            ValveStatusMessage = _StreamValveController.CyclingMessage;

            // Same threshold of three successive hits as the loop and trap valves.
            if (_StreamPositionReachedCounter < 3)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Stream Valve Waiting for Position Reached Counter Threshold. Position Reached Count:[" +
                        _StreamPositionReachedCounter +
                        "]... Target:[" + sv + "] Current:[" + VoltageSensors.Stream.Value.ToString("N3") + "]");
                return true;
            }


            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Stream Valve At Position Success (Do Not Wait) Target:[" + sv + "] Current:[" +
                    VoltageSensors.Stream.Value.ToString("N3") + "]");
            return false;
        }


        /// <summary>
        /// Same rules as the loop check: Ignore never waits, a non-cycling controller never waits,
        /// and three successive hits end the wait.
        /// </summary>
        private bool GetIsWaitingForTrapValve(TrapValvePositions tv)
        {
            if (tv == TrapValvePositions.Ignore)
                return false;

            if (!_TrapValveController.IsCycling)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Trap Valve Not Cycling (Do Not Wait)... Target:[" + tv + "] Current:[" +
                        VoltageSensors.Trap.Value.ToString("N3") + "]");
                return false;
            }

            // The trap enum is converted to the generic two-way position before the controller
            // compares it with the trap voltage.
            if (_TrapValveController.GetIsAtPosition(
                TwoWayValveConverters.ReturnTwoWayValvePosition(tv),
                VoltageSensors.Trap.Value))
            {
                _TrapPositionReachedCounter++;

                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Trap Valve At Position. Position Reached Count:[" +
                        _TrapPositionReachedCounter +
                        "]... Target:[" + tv + "] Current:[" + VoltageSensors.Trap.Value.ToString("N3") + "]");
            }
            else
            {
                _TrapPositionReachedCounter = 0;
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Trap Valve Not At Position, resetting position reached counter... Target:[" +
                        tv + "] Current:[" + VoltageSensors.Trap.Value.ToString("N3") + "]");
            }

            ValveStatusMessage = _TrapValveController.CyclingMessage;

            // Below three hits the caller keeps waiting; a miss above has already set the count
            // back to zero.
            if (_TrapPositionReachedCounter < 3)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now +
                        " - Trap Valve Waiting for Position Reached Counter Threshold. Position Reached Count:[" +
                        _TrapPositionReachedCounter +
                        "]... Target:[" + tv + "] Current:[" + VoltageSensors.Trap.Value.ToString("N3") + "]");
                return true;
            }


            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Trap Valve At Position Success (Do Not Wait) Target:[" + tv + "] Current:[" +
                    VoltageSensors.Trap.Value.ToString("N3") + "]");
            return false;
        }


        /// <summary>
        /// Builds the loop controller; "Inline" and "Flush" name the upper and lower targets, and
        /// all target, stall, flow and off voltages and the attempt limit come from the loaded
        /// calibration.
        /// </summary>
        private void InitializeLoopController(ValvesCalibrationViewModel vm, IMSController controller)
        {
            var loopValveParameters = new TwoWayValveParametersModel("Loop", controller, Paths.Current.Logs)
            {
                VoltageCap = 5,
                StepsPerFullRotation = 725000,
                AttemptDelay = TimeSpan.FromSeconds(2),
                MaxAttemptsCount = (byte)vm.ValveMovementAttempts,
                UpperVoltageName = "Inline",
                LowerVoltageName = "Flush",
                TargetUpper = vm.LoopTargetInline,
                TargetLower = vm.LoopTargetFlush,
                TargetOff = vm.LoopTargetOff,
                UpperStallVoltage = vm.LoopUpperStallVoltage,
                UpperFlowVoltage = vm.LoopUpperFlowVoltage,
                UpperOffVoltage = vm.LoopUpperOffVoltage,
                LowerOffVoltage = vm.LoopLowerOffVoltage,
                LowerFlowVoltage = vm.LoopLowerFlowVoltage,
                LowerStallVoltage = vm.LoopLowerStallVoltage
            };

            _LoopValveController = new TwoWaySixPortValveController(loopValveParameters);
        }

        private void InitializeStreamValvePositions()
        {
            // The unknown position is registered as well as the named ones; it is the entry used
            // for encoder voltages that belong to none of the named positions.
            _StreamValvePositions.SetPositions(DefaultEightPortPositions.Positions);
            _StreamValvePositions.SetUnknownPosition(DefaultEightPortPositions.UnknownPosition);
        }

        /// <summary>
        /// Eight-port trap variant; "M1M2" and "M2M3" name the upper and lower targets, with the
        /// same step count and attempt delay as the loop.
        /// </summary>
        private void InitializeTrapController(ValvesCalibrationViewModel vm, IMSController controller)
        {
            TwoWayValveParametersModel trapValveParameters = new TwoWayValveParametersModel(
                "Trap",
                controller, Paths.Current.Logs)
            {
                VoltageCap = 5,
                StepsPerFullRotation = 725000,
                AttemptDelay = TimeSpan.FromSeconds(2),
                MaxAttemptsCount = Convert.ToByte(vm.ValveMovementAttempts),
                UpperVoltageName = "M1M2",
                LowerVoltageName = "M2M3",
                TargetUpper = vm.TrapTargetM1M2,
                TargetLower = vm.TrapTargetM2M3,
                TargetOff = vm.TrapTargetOff,
                UpperStallVoltage = vm.TrapUpperStallVoltage,
                UpperFlowVoltage = vm.TrapUpperFlowVoltage,
                UpperOffVoltage = vm.TrapUpperOffVoltage,
                LowerOffVoltage = vm.TrapLowerOffVoltage,
                LowerFlowVoltage = vm.TrapLowerFlowVoltage,
                LowerStallVoltage = vm.TrapLowerStallVoltage
            };

            _TrapValveController = new TwoWayEightPortValveController(trapValveParameters);
        }
        /// <summary>
        /// Ten-port trap variant with its own TenPort calibration values, a higher step count and a
        /// backlash offset of 1.
        /// </summary>
        private void InitializeTrapController10Port2Way(ValvesCalibrationViewModel vm, IMSController controller)
        {
            TwoWayValveParametersModel trapValveParameters = new TwoWayValveParametersModel(
                "TenPortTrap",
                controller, Paths.Current.Logs)
            {
                VoltageCap = 5,
                StepsPerFullRotation = 755000,
                AttemptDelay = TimeSpan.FromSeconds(2),
                MaxAttemptsCount = Convert.ToByte(vm.ValveMovementAttempts),
                UpperVoltageName = "M1M2",
                LowerVoltageName = "M2M3",
                TargetUpper = vm.TenPortTrapTargetM1M2,
                TargetLower = vm.TenPortTrapTargetM2M3,
                TargetOff = vm.TenPortTrapTargetOff,
                UpperStallVoltage = vm.TenPortTrapUpperStallVoltage,
                UpperFlowVoltage = vm.TenPortTrapUpperFlowVoltage,
                UpperOffVoltage = vm.TenPortTrapUpperOffVoltage,
                LowerOffVoltage = vm.TenPortTrapLowerOffVoltage,
                LowerFlowVoltage = vm.TenPortTrapLowerFlowVoltage,
                LowerStallVoltage = vm.TenPortTrapLowerStallVoltage,
                BackLashOffset = 1,
                
            };

            _TrapValveController = new TwoWayTenPortValveController(trapValveParameters);
        }

        /// <summary>
        /// Only changes of the sensor's Value matter; the voltage is decoded by the loop controller
        /// into a two-way position and then into the loop enum, and the property setter publishes
        /// only if it differs.
        /// </summary>
        private void Loop_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IComponentValue<double>.Value))
                LoopValvePosition = TwoWayValveConverters.ReturnLoopValvePosition(
                    _LoopValveController.GetPosition(VoltageSensors.Loop.Value));
        }

        /// <summary>
        /// Returns true only when a move was issued and MoveThenPollForSuccess reported failure,
        /// which makes SetValves return false; Ignore, already at target, or a successful move all
        /// return false.
        /// </summary>
        private bool MoveLoopValveAndGetNeedsRecheck(LoopValvePositions lv)
        {
            if (lv == LoopValvePositions.Ignore)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(DateTime.Now + " - Ignore Loop Valve movement, skipping loop valve");

                return false;
            }

            // A valve already at target gets no move command and no motor selection.
            if (_LoopValveController.GetIsAtPosition(
                TwoWayValveConverters.ReturnTwoWayValvePosition(lv),
                VoltageSensors.Loop.Value))
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Loop Valve is at position. Target:[" + lv + "] Current:[" +
                        VoltageSensors.Loop.Value.ToString("N3") + "]");

                return false;
            }

            // The loop motor must be selected before the controller issues its move.
            SetValve(RotaryValveTypes.Loop);
            var flag = false;
            try
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Moving Loop Valve. Target:[" + lv + "] Current:[" +
                        VoltageSensors.Loop.Value.ToString("N3") + "]");

                flag = _LoopValveController.MoveThenPollForSuccess(
                    TwoWayValveConverters.ReturnTwoWayValvePosition(lv),
                    VoltageSensors.Loop.Value);
            }
            catch (RotaryValveException)
            {
                // All three voltages go into the message so the state of every valve is recorded
                // with the failure. The replacement exception carries only this message, so the
                // caught exception's own message and stack trace are not kept.
                var err = $"Loop Valve. SSV: {VoltageSensors.Stream.Value:N2} TV: {VoltageSensors.Trap.Value:N2} LV:{VoltageSensors.Loop.Value:N2}";
                Debug.WriteLine(err);
                throw new RotaryValveException(err);
            }
           

            // A failed poll is not an error here; it only means the valve has to be checked again
            // on the next SetValves call.
            if (!flag)
            {
                ValveStatusMessage = _LoopValveController.CyclingMessage;

                if (_VerboseDebugOutput)
                {
                    Debug.WriteLine(
                        DateTime.Now + " - Loop Valve not yet at position. Target:[" + lv + "] Current:[" +
                        VoltageSensors.Loop.Value.ToString("N3") + "]");
                    Debug.WriteLine(
                        DateTime.Now + " - Loop Valve Status Message:[" + _LoopValveController.CyclingMessage + "]");
                }

                return true;
            }

            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Loop Valve At Position After 1st attempt. Target:[" + lv + "] Current:[" +
                    VoltageSensors.Loop.Value.ToString("N3") + "]");

            return false;
        }

        /// <summary>
        /// Same pattern as the loop move, but with no Ignore case and with the target found by
        /// table lookup of the current stream voltage.
        /// </summary>
        private bool MoveStreamValveAndGetNeedsRecheck(EightPortValvePositions sv)
        {
            if (_StreamValvePositions.GetPositionByEncoderVoltage(VoltageSensors.Stream.Value).Position == sv)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Stream Valve is at position. Target:[" + sv + "] Current:[" +
                        VoltageSensors.Stream.Value.ToString("N3") + "]");

                return false;
            }

            // The stream motor must be selected before the move, as for the other valves.
            SetValve(RotaryValveTypes.Stream);
            var flag = false;
            try
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Moving Stream Valve. Target:[" + sv + "] Current:[" +
                        VoltageSensors.Stream.Value.ToString("N3") + "]");
                flag = _StreamValveController.MoveThenPollForSuccess(
                    _StreamValvePositions.GetPosition(sv),
                    VoltageSensors.Stream.Value);
            }
            catch (RotaryValveException)
            {
                // Same rethrow as the loop and trap moves, naming the stream valve and recording
                // all three voltages.
                var err = $"Stream Valve. SSV: {VoltageSensors.Stream.Value:N2} TV: {VoltageSensors.Trap.Value:N2} LV:{VoltageSensors.Loop.Value:N2}";
                Debug.WriteLine(err);
                throw new RotaryValveException(err);
            }

            // As for the loop, a failed poll only makes SetValves try again; the status message
            // shows the controller's reason.
            if (!flag)
            {
                ValveStatusMessage = _StreamValveController.CyclingMessage;

                if (_VerboseDebugOutput)
                {
                    Debug.WriteLine(
                        DateTime.Now + " - Stream Valve not yet at position. Target:[" + sv + "] Current:[" +
                        VoltageSensors.Stream.Value.ToString("N3") + "]");
                    Debug.WriteLine(
                        DateTime.Now + " - Stream Valve Status Message:[" + _StreamValveController.CyclingMessage + "]");
                }

                return true;
            }

            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Stream Valve At Position After 1st attempt. Target:[" + sv + "] Current:[" +
                    VoltageSensors.Stream.Value.ToString("N3") + "]");

            return false;
        }


        /// <summary>
        /// Same pattern as the loop move: Ignore and already-at-target return false at once, and a
        /// failed poll returns true so SetValves returns false.
        /// </summary>
        private bool MoveTrapValveAndGetNeedsRecheck(TrapValvePositions tv)
        {
            if (tv == TrapValvePositions.Ignore)
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(DateTime.Now + " - Ignore Trap Valve movement, skipping trap valve");

                return false;
            }

            if (_TrapValveController.GetIsAtPosition(
                TwoWayValveConverters.ReturnTwoWayValvePosition(tv),
                VoltageSensors.Trap.Value))
            {
                if (_VerboseDebugOutput)
                    Debug.WriteLine(
                        DateTime.Now + " - Trap Valve is at position. Target:[" + tv + "] Current:[" +
                        VoltageSensors.Trap.Value.ToString("N3") + "]");

                return false;
            }

            // The trap motor must be selected before the controller's move command.
            SetValve(RotaryValveTypes.Trap);
            var flag = false;

            try
            {
                if (_VerboseDebugOutput)
                { 
                    Debug.WriteLine(
                    DateTime.Now + " - Moving Trap Valve. Target:[" + tv + "] Current:[" +
                    VoltageSensors.Trap.Value.ToString("N3") + "]");
                }

                flag = _TrapValveController.MoveThenPollForSuccess(
                    TwoWayValveConverters.ReturnTwoWayValvePosition(tv),
                    VoltageSensors.Trap.Value);
            }
            catch (RotaryValveException)
            {
                // Rethrown with all three voltages; as in the loop case, only this message is
                // kept.
                var err = $"Trap Valve. SSV: {VoltageSensors.Stream.Value:N2} TV: {VoltageSensors.Trap.Value:N2} LV:{VoltageSensors.Loop.Value:N2}";
                Debug.WriteLine(err);
                throw new RotaryValveException(err);
            }
           

            // A failed poll is reported back as a need to recheck rather than as an error.
            if (!flag)
            {
                ValveStatusMessage = _TrapValveController.CyclingMessage;

                if (_VerboseDebugOutput)
                {
                    Debug.WriteLine(
                        DateTime.Now + " - Trap Valve not yet at position. Target:[" + tv + "] Current:[" +
                        VoltageSensors.Trap.Value.ToString("N3") + "]");
                    Debug.WriteLine(
                        DateTime.Now + " - Trap Valve Status Message:[" + _TrapValveController.CyclingMessage + "]");
                }

                return true;
            }

            if (_VerboseDebugOutput)
                Debug.WriteLine(
                    DateTime.Now + " - Trap Valve At Position After 1st attempt. Target:[" + tv + "] Current:[" +
                    VoltageSensors.Trap.Value.ToString("N3") + "]");

            return false;
        }

        /// <summary>
        /// Publishes the current property value, not a passed-in one, so Refresh and the setter
        /// send the same data; the string names the sender.
        /// </summary>
        private void RaiseRotaryLoopValveChangedEvent()
        {
            _EventAggregator?.GetEvent<RotaryLoopValveChangedEvent>().Publish(
                new RotaryLoopValveChangedEventArgs(LoopValvePosition, "RaiseRotaryLoopValveChangedEvent", null));
        }

        private void RaiseRotaryStreamValveChangedEvent()
        {
            _EventAggregator?.GetEvent<RotaryStreamValveChangedEvent>().Publish(
                new RotaryStreamValveChangedEventArgs(StreamSelectValvePosition, "RaiseRotaryStreamValveChangedEvent", null));
        }

        private void RaiseRotaryTrapValveChangedEvent()
        {
            _EventAggregator?.GetEvent<RotaryTrapValveChangedEvent>().Publish(
                new RotaryTrapValveChangedEventArgs(TrapValvePosition, "RaiseRotaryTrapValveChangedEvent", null));
        }

        /// <summary>
        /// Only Value changes are handled; the voltage goes through the stream position table, and
        /// the setter publishes only when the decoded position changes.
        /// </summary>
        private void Stream_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IComponentValue<double>.Value))
                StreamSelectValvePosition = _StreamValvePositions.GetPositionByEncoderVoltage(
                    VoltageSensors.Stream.Value).Position;
        }

        /// <summary>
        /// Called once at the end of the constructor after every controller and the position table
        /// exist; UnsubscribeFromEvents removes these three handlers.
        /// </summary>
        private void SubscribeToEvents()
        {
            VoltageSensors.Loop.PropertyChanged += Loop_PropertyChanged;
            VoltageSensors.Stream.PropertyChanged += Stream_PropertyChanged;
            VoltageSensors.Trap.PropertyChanged += Trap_PropertyChanged;
        }

        /// <summary>
        /// The trap voltage is decoded by whichever trap controller the constructor chose, so the
        /// thresholds follow the instrument variant.
        /// </summary>
        private void Trap_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IComponentValue<double>.Value))
                TrapValvePosition = TwoWayValveConverters.ReturnTrapValvePosition(
                    _TrapValveController.GetPosition(VoltageSensors.Trap.Value));
        }

        /// <summary>
        /// Removes the same three handlers; while they are attached, the sensors hold references to
        /// this object and keep it reachable.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            VoltageSensors.Loop.PropertyChanged -= Loop_PropertyChanged;
            VoltageSensors.Stream.PropertyChanged -= Stream_PropertyChanged;
            VoltageSensors.Trap.PropertyChanged -= Trap_PropertyChanged;
        }
        #endregion

        /// <summary>
        /// Runs only if Dispose() was never called; with false, nothing is detached.
        /// </summary>
        ~RVController()
        {
            //the false flag indicates this is on the finalizer thread!
            Dispose(false);
        }

        /// <summary>
        /// Passing true lets Dispose(bool) remove the sensor handlers.
        /// </summary>
        public void Dispose()
        {
            //the true flag indicates NOT on the finalizer thread!
            Dispose(true);

            // take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time. 
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// Only disposing detaches the handlers; on the finalizer path the sensors may already be
        /// finalized, so they are not touched. The _Disposed flag makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (_Disposed)
                return;

            if (disposing)
            {
                UnsubscribeFromEvents();
            }

            _Disposed = true;
        }
    }
}
