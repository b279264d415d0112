/*
 * Tests how the E7650 robot commands turn a position name into drive moves. Tray A's first vial
 * lands on the taught A1 point and later vials are placed from it. Names beyond a tray's range, or
 * on a fixture that is not fitted, throw an ArgumentException and leave the X setpoint unchanged.
 * The constructor gives each test a fresh fixture: default taught positions and configuration, two
 * fitted trays, and a robot over two drives on port 0.
 */
using System;
using Belrador.Instruments.AutoSamplers.E7650;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.Instruments.AutoSamplers.E7650.Models.FixedPositions;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.Instruments.AutoSamplers.Rotary.Controllers;
using Xunit;

namespace BelraRa.Tests.AutoSamplers
{
    /// <summary>
    /// The robot on port 0: the drive stand-ins, which take every move as done.
    /// </summary>
    public class E7650TrayTests
    {
        private readonly FixedPositionsModel _Taught = new FixedPositionsModel();
        private readonly ConfigurationBase _Configuration = new ConfigurationBase();
        private readonly RobotCommands _Robot;

        public E7650TrayTests()
        {
            _Taught.SetDefaultValues();
            _Configuration.SetDefaultValues();
            _Configuration.TrayA = TrayOptions.LT115_086;
            _Configuration.TrayB = TrayOptions.ST384_010;
            // The delegate returns this same model object, so edits a test makes to it, such as
            // A1's coordinates, reach the robot.
            _Robot = new RobotCommands(new RotaryDrive(0), new RotaryDrive(0), _Configuration, () => _Taught);
        }

        [Fact]
        public void TheRobotGoesToAVialFromItsTraysTaughtFirstVial()
        {
            _Taught.GetItem("A1").X = 1000;
            _Taught.GetItem("A1").Y = 2000;

            Assert.True(_Robot.GotoPosition("A1"));
            Assert.Equal(1000, _Robot.XPosition);
            Assert.Equal(2000, _Robot.YPosition);

            Assert.True(_Robot.GotoPosition("A2"));
            Assert.True(_Robot.XPosition > 1000);
            Assert.Equal(2000, _Robot.YPosition);
        }

        [Theory]
        [InlineData("A0")]
        [InlineData("A87")]
        [InlineData("B7")]
        [InlineData("F6")]
        public void APositionOutsideItsTraysRangeIsRefusedBeforeTheRobotMoves(string position)
        {
            // A valid move first gives a known setpoint. An unchanged X setpoint after the refused
            // call shows that the range check runs before any move is sent.
            Assert.True(_Robot.GotoPosition("A86"));
            var x = _Robot.XSetpoint;

            Assert.ThrowsAny<ArgumentException>(() => _Robot.GotoPosition(position));
            Assert.Equal(x, _Robot.XSetpoint);
        }

        [Fact]
        public void AFixtureThatIsNotFittedHasNoPositions()
        {
            Assert.ThrowsAny<ArgumentException>(() => _Robot.GotoPosition("C1"));

            _Configuration.IsFixedCEnabled = true;
            Assert.True(_Robot.GotoPosition("C9"));
        }
    }
}
