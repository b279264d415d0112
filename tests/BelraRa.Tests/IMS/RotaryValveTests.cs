using System;
using System.Collections.Generic;
using System.Reflection;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.Extensions;
using Belrador.IMS.RotaryValvePositions.EightPort;
using Belrador.IMS.Valves.EightPortValve;
using Belrador.IMS.Valves.Exceptions;
using Belrador.IMS.Valves.TwoWayValves;
using Devices;
using Xunit;

namespace BelraRa.Tests.IMS
{
    /// <summary>
    /// The rotary valves set up the way the 7200's rotary valve controller sets them up, on a drive
    /// at port 0 (the drive stand-in). The encoder voltage is what the test says it reads.
    /// </summary>
    public class RotaryValveTests
    {
        /// <summary>
        /// One controller per test instance; every valve built below sends its commands through it,
        /// so DriveReceived holds the moves of all of them in the order sent.
        /// </summary>
        private readonly IMSController _Controller = new IMSController(null, InstrumentType.MForce, 0);
        private readonly EightPortPositionCollection _StreamPositions = new EightPortPositionCollection();

        public RotaryValveTests()
        {
            // The stops must be loaded before any lookup; voltages that fall between them resolve
            // to the unknown position set next.
            _StreamPositions.SetPositions(DefaultEightPortPositions.Positions);
            _StreamPositions.SetUnknownPosition(DefaultEightPortPositions.UnknownPosition);
        }

        private List<String> DriveReceived
        {
            get
            {
                Object mforce = typeof(IMSController).GetField("_Drive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Controller);
                var drive = (ImsDrive)typeof(MForce).GetField("_Drive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mforce);
                return drive.Received;
            }
        }

        /// <summary>
        /// Stream valve with a 5 V encoder span and 703000 steps per turn, so one volt of encoder
        /// travel is 140600 steps.
        /// </summary>
        private EightPortValveController NewStreamValve() => new EightPortValveController(
            new EightPortValveParametersModel("Stream", _Controller, "")
            {
                VoltageCap = 5,
                StepsPerFullRotation = 703000,
                AttemptDelay = TimeSpan.FromSeconds(9)
            });

        /// <summary>
        /// Two-way calibration shared by the loop and trap tests: targets of 2.00, 1.58 and 1.15 V
        /// for the upper (Inline), Off and lower (Flush) positions, with stall, flow and off limits
        /// bounding where each position is read.
        /// </summary>
        private TwoWayValveParametersModel NewTwoWayParameters(Int32 stepsPerFullRotation, Byte maxAttempts, TimeSpan attemptDelay) =>
            new TwoWayValveParametersModel("Loop", _Controller, "")
            {
                VoltageCap = 5,
                StepsPerFullRotation = stepsPerFullRotation,
                AttemptDelay = attemptDelay,
                MaxAttemptsCount = maxAttempts,
                UpperVoltageName = "Inline",
                LowerVoltageName = "Flush",
                TargetUpper = 2.00,
                TargetLower = 1.15,
                TargetOff = 1.58,
                UpperStallVoltage = 2.07,
                UpperFlowVoltage = 1.93,
                UpperOffVoltage = 1.71,
                LowerOffVoltage = 1.45,
                LowerFlowVoltage = 1.22,
                LowerStallVoltage = 1.08
            };

        [Fact]
        public void StreamValveMovedToAPositionIsSentThatPositionsStepsAndThenReportsIt()
        {
            var valve = NewStreamValve();
            var port2 = _StreamPositions.GetPosition(EightPortValvePositions.Position2);
            var target = _StreamPositions.GetPosition(EightPortValvePositions.TwoDotFive);

            // The encoder still reads port 2, so this first call only starts the move and returns
            // false.
            Assert.False(valve.MoveThenPollForSuccess(target, port2.Voltage));

            // Port 2 (0.78125 V) to 2.5 (1.09375 V) is a sixteenth of a turn; negative steps raise the voltage.
            Assert.Equal(new[] { "SF -43938" }, DriveReceived);
            Assert.True(valve.IsCycling);
            Assert.Equal("Moving Stream valve to 2.5, attempt 1", valve.CyclingMessage);

            // 1.10 V reads as the 2.5 stop, as the next lines check, so the poll now reports
            // arrival.
            Assert.True(valve.MoveThenPollForSuccess(target, 1.10));
            // The enum member for the 2.5 stop is Position10; AsString gives its label.
            Assert.Equal(EightPortValvePositions.Position10, _StreamPositions.GetPositionByEncoderVoltage(1.10).Position);
            Assert.Equal("2.5", _StreamPositions.GetPositionByEncoderVoltage(1.10).Position.AsString());
        }

        [Fact]
        public void StreamValveTakesTheShorterWayRoundAndLeavesTheUnknownPositionAlone()
        {
            var valve = NewStreamValve();
            var port8Half = _StreamPositions.GetPosition(EightPortValvePositions.Position16);

            // From 8.5 to port 1 is one sixteenth of a turn forward over the end of the encoder.
            Assert.False(valve.MoveThenPollForSuccess(_StreamPositions.GetPosition(EightPortValvePositions.One), port8Half.Voltage));
            // The same 43938 steps as any other sixteenth; turning the other way would take
            // fifteen sixteenths.
            Assert.Equal(new[] { "SF -43938" }, DriveReceived);

            // Reset clears the cycling state of the earlier move so the next call is judged
            // afresh.
            valve.Reset();
            // Asking for the unknown position succeeds at once and sends nothing, leaving the
            // drive log at the single earlier move.
            Assert.True(valve.MoveThenPollForSuccess(_StreamPositions.GetPosition(EightPortValvePositions.Unknown), port8Half.Voltage));
            Assert.Single(DriveReceived);
        }

        [Fact]
        public void EncoderVoltagesBetweenStopsReadAsTheUnknownPosition()
        {
            // 0.32 V falls between stops, and Ignore maps to the very same unknown object, hence
            // Same rather than Equal.
            Assert.Same(_StreamPositions.UnknownPosition, _StreamPositions.GetPositionByEncoderVoltage(0.32));
            Assert.Same(_StreamPositions.UnknownPosition, _StreamPositions.GetPosition(EightPortValvePositions.Ignore));
            // InletOne is the stop at 2.65 V and is labelled 5.
            Assert.Equal(EightPortValvePositions.InletOne, _StreamPositions.GetPositionByEncoderVoltage(2.65).Position);
            Assert.Equal("5", EightPortValvePositions.InletOne.AsString());
        }

        [Fact]
        public void LoopValveMovedToFlushIsSentTheStepsToItsTargetAndThenReportsFlush()
        {
            // 725000 steps per turn, at most 4 attempts, 2 seconds between attempts.
            var valve = new TwoWaySixPortValveController(NewTwoWayParameters(725000, 4, TimeSpan.FromSeconds(2)));

            // 2.00 V is the upper target and reads as the loop position.
            Assert.Equal(TwoWayValvePositions.LoopValvePosition, valve.GetPosition(2.00));
            Assert.False(valve.MoveThenPollForSuccess(TwoWayValvePositions.FlushValvePosition, 2.00));

            // 2.00 V down to the 1.15 V flush target: positive steps lower the voltage.
            Assert.Equal(new[] { "SF 123250" }, DriveReceived);
            // Unlike the stream valve's, the two-way message counts the attempt against
            // MaxAttemptsCount.
            Assert.Equal("Moving Loop valve to Flush, attempt 1 of 4", valve.CyclingMessage);

            Assert.True(valve.MoveThenPollForSuccess(TwoWayValvePositions.FlushValvePosition, 1.15));
            Assert.True(valve.GetIsAtPosition(TwoWayValvePositions.FlushValvePosition, 1.15));
        }

        /// <summary>
        /// 2.07 V (the upper stall limit) still reads Loop and 1.08 V (the lower stall limit) still
        /// reads Flush; 1.58 V between the two off limits reads Off; 1.80 V between the upper off
        /// and flow limits, 1.30 V between the lower flow and off limits and 1.00 V below the lower
        /// stall limit are all Unknown.
        /// </summary>
        [Theory]
        [InlineData(2.07, TwoWayValvePositions.LoopValvePosition)]
        [InlineData(1.80, TwoWayValvePositions.Unknown)]
        [InlineData(1.58, TwoWayValvePositions.OffValvePosition)]
        [InlineData(1.30, TwoWayValvePositions.Unknown)]
        [InlineData(1.08, TwoWayValvePositions.FlushValvePosition)]
        [InlineData(1.00, TwoWayValvePositions.Unknown)]
        public void TwoWayValvePositionIsReadFromTheCalibratedVoltageWindows(Double voltage, TwoWayValvePositions expected)
        {
            var valve = new TwoWaySixPortValveController(NewTwoWayParameters(725000, 4, TimeSpan.FromSeconds(2)));

            Assert.Equal(expected, valve.GetPosition(voltage));
        }

        [Fact]
        public void NoNewMoveIsSentWhileOneIsUnderWay()
        {
            // A 30 second attempt delay, so the second call comes well inside it.
            var valve = new TwoWaySixPortValveController(NewTwoWayParameters(725000, 4, TimeSpan.FromSeconds(30)));

            valve.MoveThenPollForSuccess(TwoWayValvePositions.OffValvePosition, 2.00);
            // 1.90 V is not yet Off, but the move under way is left to finish rather than a new
            // one being sent.
            valve.MoveThenPollForSuccess(TwoWayValvePositions.OffValvePosition, 1.90);

            Assert.Single(DriveReceived);
            Assert.True(valve.IsCycling);
        }

        [Fact]
        public void AValveThatDoesNotArriveFailsOnceItsAttemptsAreUsedUpUntilItIsReset()
        {
            // Two attempts and no delay, so each call that still finds the valve at Off (1.58 V)
            // may retry at once.
            var valve = new TwoWaySixPortValveController(NewTwoWayParameters(725000, 2, TimeSpan.Zero));

            Assert.False(valve.MoveThenPollForSuccess(TwoWayValvePositions.LoopValvePosition, 1.58));
            Assert.False(valve.MoveThenPollForSuccess(TwoWayValvePositions.LoopValvePosition, 1.58));
            // With both attempts used, the third call throws instead of sending, so the drive saw
            // exactly two moves.
            Assert.Throws<RotaryValveException>(() => valve.MoveThenPollForSuccess(TwoWayValvePositions.LoopValvePosition, 1.58));
            Assert.Equal(2, DriveReceived.Count);

            // Reset clears the spent attempts and the cycling flag; the next call starts over and
            // sends a third move.
            valve.Reset();
            Assert.False(valve.IsCycling);
            Assert.False(valve.MoveThenPollForSuccess(TwoWayValvePositions.LoopValvePosition, 1.58));
            Assert.Equal(3, DriveReceived.Count);
        }

        [Fact]
        public void TenPortTrapValveTakesUpItsBacklashWhenItTurnsBack()
        {
            // 755000 steps per turn for the ten-port trap; a BackLashOffset of 1 gives 7550 steps.
            var parameters = NewTwoWayParameters(755000, 4, TimeSpan.Zero);
            parameters.BackLashOffset = 1;
            var valve = new TwoWayTenPortValveController(parameters);

            // 2.00 to 1.15 V: 0.85 / 5 × 755000 = 128350 positive steps.
            valve.MoveThenPollForSuccess(TwoWayValvePositions.FlushValvePosition, 2.00);
            // Still short at 1.40 V, the next attempt moves on in the same direction: 0.25 / 5 ×
            // 755000 = 37750 steps, with no backlash.
            valve.MoveThenPollForSuccess(TwoWayValvePositions.FlushValvePosition, 1.40);
            // Going back from 1.15 to 2.00 V reverses direction: −128350 steps plus −7550 of
            // backlash gives −135900.
            valve.MoveThenPollForSuccess(TwoWayValvePositions.LoopValvePosition, 1.15);

            // 1% of a 755000-step turn is added only to the move that reverses.
            Assert.Equal(new[] { "SF 128350", "SF 37750", "SF -135900" }, DriveReceived);
        }
    }
}
