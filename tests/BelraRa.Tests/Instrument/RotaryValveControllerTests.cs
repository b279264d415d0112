/*
 * Runs the 7200's rotary valve controller against three simulated valves. ValveStandIns reads the
 * commands the controller sent to the drive and works out from each SF line how far the selected
 * valve turned. It then writes the resulting encoder voltage to board 6, so the controller's next
 * reading sees the valve move. Tests call SetValves repeatedly, turning the valves and sleeping
 * 300 ms between calls, until it reports done or a call limit is reached. They then check which
 * valves moved and what positions are reported, and each test shuts its own instrument down in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrador.IMS.Enums;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Instruments.E7200.Multi;
using Devices;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The 7200's rotary valve controller on the stand-ins. The test plays the three valves: the
    /// valve selected on the drive (RV) turns by the steps the drive is given (SF), and its
    /// encoder's voltage stands on board 6's analog input for it (Stream 1, Trap 2, Loop 3), in
    /// board volts under the inputs' calibration (gain 1220, zero 1).
    /// </summary>
    [Collection("Program folders")]
    public sealed class RotaryValveControllerTests
    {
        [Fact]
        public void SetValvesTurnsTheLoopTheTrapAndTheStreamValveInTurnOneValvePerCallAndThenReportsDone()
        {
            OnTheStandIns((controller, valves) =>
            {
                // From Flush, M2M3 and port 1, every valve has to move to reach these targets.
                var moves = SetValves(controller, valves, EightPortValvePositions.Position3, TrapValvePositions.M1M2, LoopValvePositions.Inline);

                // At most one valve turns per call, in the order loop, trap, stream.
                Assert.Equal(new[] { "Loop", "Trap", "Stream" }, moves);
                Assert.Equal(LoopValvePositions.Inline, controller.LoopValvePosition);
                Assert.Equal(TrapValvePositions.M1M2, controller.TrapValvePosition);
                Assert.Equal(EightPortValvePositions.Position3, controller.StreamSelectValvePosition);
            });
        }

        [Fact]
        public void ASecondSetValvesConfirmsEachValveOnThreeReadingsAsTheFirstDid()
        {
            OnTheStandIns((controller, valves) =>
            {
                // Counts the calls SetValves needs before reporting done, turning the valves after
                // every false result; the test fails past 40 calls.
                int Calls(EightPortValvePositions stream, TrapValvePositions trap, LoopValvePositions loop)
                {
                    int calls = 1;
                    for (; !controller.SetValves(stream, trap, loop); calls++)
                    {
                        Assert.True(calls < 40, "the valves never reported done");
                        valves.Turn();
                        Thread.Sleep(300);
                    }
                    return calls;
                }

                int first = Calls(EightPortValvePositions.Position3, TrapValvePositions.M1M2, LoopValvePositions.Inline);

                // The second set moves all three valves again and must take as many calls as the
                // first, so the first run leaves nothing that changes the next.
                Assert.Equal(first, Calls(EightPortValvePositions.Position1, TrapValvePositions.M2M3, LoopValvePositions.Flush));
            });
        }

        [Fact]
        public void ALoopOrTrapValveAskedToBeIgnoredIsLeftWhereItStands()
        {
            OnTheStandIns((controller, valves) =>
            {
                var moves = SetValves(controller, valves, EightPortValvePositions.Position5, TrapValvePositions.Ignore, LoopValvePositions.Ignore);

                Assert.Equal(new[] { "Stream" }, moves);
                // Loop and trap keep the positions read from their standing voltages: 1.15 V is
                // Flush and 1.36 V is M2M3.
                Assert.Equal(LoopValvePositions.Flush, controller.LoopValvePosition);
                Assert.Equal(TrapValvePositions.M2M3, controller.TrapValvePosition);
                Assert.Equal(EightPortValvePositions.Position5, controller.StreamSelectValvePosition);
            });
        }

        [Fact]
        public void AValveThatDoesNotTurnFailsOnceItsAttemptsAreUsedUp()
        {
            OnTheStandIns((controller, valves) =>
            {
                // The loop valve is stuck: the moves sent to it are not carried out.
                var error = Assert.Throws<Belrador.IMS.Valves.Exceptions.RotaryValveException>(() =>
                {
                    // Turn is never called, so the loop valve stays at Flush and every attempt
                    // fails; the loop gives up after 60 calls if no exception comes.
                    for (int call = 0; call < 60 && !controller.SetValves(EightPortValvePositions.Position1, TrapValvePositions.M2M3, LoopValvePositions.Inline); call++)
                        Thread.Sleep(300);
                });

                Assert.StartsWith("Loop Valve.", error.Message);
                // Moves counts the SF lines sent to the loop valve without turning it.
                Assert.Equal(4, valves.Moves().Count(m => m == "Loop")); // the default ValveMovementAttempts
            });
        }

        [Fact]
        public void TheC117TurnsItsTrapValveOnTheTenPortTrapCalibration()
        {
            var instrument = InstrumentOnStandIns.Create(new EventAggregator(), E7200Types.Is7200CtsC117);
            try
            {
                // The C117 trap takes 755000 steps per turn, matching the ten-port trap
                // calibration.
                var valves = new ValveStandIns(instrument.Instrument7200, trapStepsPerTurn: 755000);
                valves.Stand(loop: 1.15, trap: 2.0, stream: 0.15625); // Flush, M1M2, port 1
                Thread.Sleep(600);
                var controller = instrument.Instrument7200.RotaryValveController;

                // Only the trap is away from its target; moving it from 2.0 V to 1.50 V takes 0.50
                // / 5 × 755000 = 75500 steps.
                var moves = SetValves(controller, valves, EightPortValvePositions.Position1, TrapValvePositions.M2M3, LoopValvePositions.Flush);

                // The ten-port trap's M2M3 target is 1.50 V (the eight-port trap's 1.36 V).
                Assert.Equal(new[] { "Trap" }, moves);
                Assert.Equal(TrapValvePositions.M2M3, controller.TrapValvePosition);
                // The trap sensor reads the board voltage back through the inputs' calibration,
                // compared to two decimals.
                Assert.Equal(1.50, instrument.Instrument7200.VoltageSensors.Trap.Value, 2);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// Runs the test on the instrument's controller, its valves standing at Flush, M2M3 and
        /// port 1.
        /// </summary>
        private static void OnTheStandIns(Action<RVController, ValveStandIns> test)
        {
            var instrument = InstrumentOnStandIns.Create(new EventAggregator());
            try
            {
                var valves = new ValveStandIns(instrument.Instrument7200);
                // Loop at Flush, trap at M2M3 on the eight-port trap calibration, and stream at
                // port 1 (0.15625 V).
                valves.Stand(loop: 1.15, trap: 1.36, stream: 0.15625);
                // 600 ms pass after the voltages are written and before the controller is handed
                // to the test.
                Thread.Sleep(600);
                test(instrument.Instrument7200.RotaryValveController, valves);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>Calls SetValves until it reports done, the valves turning after each call; returns the valves turned.</summary>
        private static List<string> SetValves(RVController controller, ValveStandIns valves,
            EightPortValvePositions stream, TrapValvePositions trap, LoopValvePositions loop)
        {
            var moves = new List<string>();
            for (int call = 0; !controller.SetValves(stream, trap, loop); call++)
            {
                Assert.True(call < 40, "the valves never reported done");
                string[] turned = valves.Turn();
                // More than one valve in a single turn would break the one-valve-per-call rule;
                // the failure message lists the valves turned.
                Assert.True(turned.Length <= 1, string.Join(",", turned));
                moves.AddRange(turned);
                Thread.Sleep(300);
            }
            return moves;
        }

        private sealed class ValveStandIns
        {
            /// <summary>
            /// Gain and Zero convert valve volts to the value written to board 6; for example, 1.15
            /// V becomes 1.15 / 1.22 + 1 ≈ 1.943. VoltageCap is the encoder span.
            /// </summary>
            private const double Gain = 1.22, Zero = 1, VoltageCap = 5;
            /// <summary>
            /// Maps the motor number sent after RV to the valve's name, its board 6 channel and its
            /// steps per turn.
            /// </summary>
            private readonly Dictionary<string, (string Name, string Channel, int StepsPerTurn)> _ByMotor;

            private readonly ImsDrive _Drive;
            private readonly UnicardBoard _Board;
            /// <summary>
            /// Last voltage written for each motor, the base each SF move is applied to.
            /// </summary>
            private readonly Dictionary<string, double> _Volts = new Dictionary<string, double>();
            /// <summary>
            /// Count of drive lines already handled; Turn and Moves share it, so each sees only the
            /// lines sent since the previous call to either.
            /// </summary>
            private int _Read;
            /// <summary>
            /// Motor chosen by the last RV line; it carries over between calls, since an SF line
            /// may follow an RV line handled earlier.
            /// </summary>
            private string _Selected;

            internal ValveStandIns(Instrument7200 instrument, int trapStepsPerTurn = 725000)
            {
                _ByMotor = new Dictionary<string, (string, string, int)>
                {
                    ["1"] = ("Stream", "AnalogIn1", 703000),
                    ["2"] = ("Trap", "AnalogIn2", trapStepsPerTurn),
                    ["3"] = ("Loop", "AnalogIn3", 725000)
                };
                _Drive = StandInDevices.Drive((Belrador.IMS.Controllers.IMSController)typeof(E7200Controller)
                    .GetProperty("IMSController", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instrument));
                _Board = StandInDevices.Board(instrument, 6);
            }

            /// <summary>
            /// Writes motors 3, 2 and 1 in that order.
            /// </summary>
            internal void Stand(double loop, double trap, double stream)
            {
                Set("3", loop);
                Set("2", trap);
                Set("1", stream);
            }

            /// <summary>Carries out the moves sent since the last call; returns the valves moved.</summary>
            internal string[] Turn() => Read(true);

            /// <summary>The valves the moves sent since the last call were for, the valves not turning.</summary>
            internal string[] Moves() => Read(false);

            private string[] Read(bool turn)
            {
                var turned = new List<string>();
                foreach (string line in _Drive.Received.Skip(_Read).ToList())
                {
                    _Read++;
                    string[] parts = line.Split(' ');
                    if (parts[0] == "RV")
                        _Selected = parts[1];
                    else if (parts[0] == "SF" && _ByMotor.ContainsKey(_Selected))
                    {
                        // Only Turn applies the steps; positive steps lower the voltage, so SF
                        // 123250 on the loop from 2.00 V gives 2.00 − 123250 × 5 / 725000 = 1.15
                        // V.
                        if (turn)
                            Set(_Selected, _Volts[_Selected] - int.Parse(parts[1]) * VoltageCap / _ByMotor[_Selected].StepsPerTurn);
                        // The valve is listed whether or not it turned, which is how Moves counts
                        // the moves sent to a stuck valve.
                        turned.Add(_ByMotor[_Selected].Name);
                    }
                }
                return turned.ToArray();
            }

            private void Set(string motor, double volts)
            {
                // The stream valve turns all the way round; its encoder reads 0 to 5 V.
                if (motor == "1")
                    volts = (volts % VoltageCap + VoltageCap) % VoltageCap;
                _Volts[motor] = volts;
                // Board 6 stands the voltage divided by Gain and offset by Zero.
                _Board.Write(_ByMotor[motor].Channel, volts / Gain + Zero);
            }
        }
    }
}
