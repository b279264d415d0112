using System.Threading;
using Belrador.SL2.Controllers;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The instrument's part of Core's link-active message (Core's tick is in CoreTickTests): the
    /// 7200 and 7650 boards get it only while they communicate.
    /// </summary>
    [Collection("Program folders")]
    public sealed class LinkActiveTests
    {
        [Fact]
        public void TheLinkActiveMessageGoesToTheCommunicating7200AndNotToTheUnused7650()
        {
            var instrument = InstrumentOnStandIns.Create(new EventAggregator());
            try
            {
                Thread.Sleep(600);
                Assert.True(instrument.Communication.Is7200Communicating);
                Assert.False(instrument.Communication.Is7650Communicating); // no 7650 on inlet one: never started

                instrument.SendLinkActive();

                foreach (byte board in new byte[] { 4, 5, 6 })
                    Assert.Equal(1, StandInDevices.Board(instrument.Instrument7200, board).Read(UnicardController.LinkActiveChannel));
                foreach (byte board in new byte[] { 16, 17 })
                    Assert.Equal(0, StandInDevices.Board(instrument.Instrument7650, board).Read(UnicardController.LinkActiveChannel));
            }
            finally
            {
                instrument.ShutDown();
            }
        }
    }
}
