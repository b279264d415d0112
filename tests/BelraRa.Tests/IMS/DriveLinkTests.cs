using System;
using Belrador.IMS.Controllers;
using Belrador.IMS.Enums;
using Belrador.IMS.Models;
using Xunit;

namespace BelraRa.Tests.IMS
{
    /// <summary>
    /// The drive link as the 7410 robot uses it: commands framed by its IMSModel and written to
    /// an MForce at port 0 (the drive stand-in), replies read back and processed into the model.
    /// </summary>
    public class DriveLinkTests
    {
        [Fact]
        public void AMoveWrittenToTheDriveShowsInThePolledPosition()
        {
            var drive = new MForce(0);
            var model = new IMSModel();

            // The absolute move to 19932 followed by the relative move of -32 should leave the
            // drive at 19932 - 32 = 19900, which the assertion on P expects.
            drive.Write(model.ConvertToBuffer(IMSCommands.MA, "19932", true));
            drive.Write(model.ConvertToBuffer(IMSCommands.MR, "-32", true));
            drive.Write(model.ConvertToBuffer(IMSCommands.GB, "M1", true));
            // Writing alone does not set IsCommunicating; it turns true only after a reply has
            // been read and processed.
            Assert.False(drive.IsCommunicating);

            model.Process(drive.ReadExisting, false);

            Assert.Equal("19900", model.P);
            Assert.False(model.IsMoving);
            Assert.True(drive.IsCommunicating);
        }

        [Fact]
        public void CommandsAreFramedWithTheDrivesMnemonics()
        {
            var model = new IMSModel();

            // With true the command ends in "\r\n"; with false it ends in "\r" alone.
            Assert.Equal("VL 3000\r\n", System.Text.Encoding.ASCII.GetString(model.ConvertToBuffer(IMSCommands.VL, "3000", true)));
            Assert.Equal("RV 2\r", System.Text.Encoding.ASCII.GetString(model.ConvertToBuffer(IMSCommands.SetRotaryValveMotorControl, "2", false)));
        }

        [Fact]
        public void AReplySplitAcrossReadsIsTakenOnceItsLineIsComplete()
        {
            var model = new IMSModel();
            var changed = 0;
            model.PropertyChanged += (sender, e) => { if (e.PropertyName == nameof(IMSModel.IsStalled)) changed++; };

            // The unfinished "ST=" is held back until a later call completes its line, so only P
            // is set here.
            model.Process("P=12\r\nST=", false);
            Assert.Equal("12", model.P);
            Assert.False(model.IsStalled);

            model.Process("1\r\n", false);
            Assert.True(model.IsStalled);

            model.Process("ST=1\r\n", true);
            // The handler counts every IsStalled notification across the three calls, including
            // the one made with true.
            Assert.Equal(2, changed);
        }
    }
}
