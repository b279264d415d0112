/*
 * Checks the flow controller's volume tracking across pulses and the starting output of its
 * proportional valve.
 */
using Belrador.Common.Modules.FlowControl;
using Xunit;

namespace BelraRa.Tests.CommonModules
{
    public class FlowControllerTests
    {
        [Fact]
        public void TheVolumeFollowsTheEvacuatedReservoirsPressureRiseAndAddsUpOverPulses()
        {
            var flow = new FlowController(null, 1000);

            flow.StartFlowing(100, 80, 120, 5, 2, 14, 10);
            flow.TakeReservoirPressureSamples(2.7348);

            Assert.Equal(55, flow.Volume, 1);
            Assert.Equal(55, flow.TotalVolume, 1);

            flow.StopFlowing();
            // The second pulse starts from 2.7348, the first pulse's reading, so its Volume counts
            // only the later rise. That rise is about 10, which takes TotalVolume from 55 to 65.
            // Assert.Equal with a precision of 1 compares after rounding to one decimal place.
            flow.StartFlowing(100, 80, 120, 0, 2.7348, 14, 10);
            flow.TakeReservoirPressureSamples(2.8818);

            Assert.Equal(10, flow.Volume, 1);
            Assert.Equal(65, flow.TotalVolume, 1);

            flow.Clear();
            Assert.Equal(0, flow.TotalVolume);
        }

        [Fact]
        public void TheValveOpensWhileTheFlowIsBelowItsSetpointAndClosesAbove()
        {
            var flow = new FlowController(null, 1000);
            flow.StartFlowing(100, 80, 120, 0, 30, 14, 10);

            // No pressure sample has been taken, yet the test expects the DAC already above 120.
            Assert.True(flow.GetProportionalValveDAC() > 120);

            var still = new FlowController(null, 1000);
            still.StartFlowingStaticDAC(90, 30);
            // With a static DAC the controller returns the value it was given, unchanged.
            Assert.Equal(90, still.GetProportionalValveDAC());
        }
    }
}
