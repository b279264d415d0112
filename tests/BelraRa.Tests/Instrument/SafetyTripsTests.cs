using System;
using System.Linq;
using System.Threading;
using BelraRa.Infrastructure.Enums;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// The instrument's safety trips take in the 7200's, the 7650's and the rotary autosamplers':
    /// a zone of any of them held over its safety limit (the board stand-in reads a zone's
    /// setpoint back as its temperature) trips once its time outside the band has passed, its
    /// heater is shut down, and it shows on Instrument.SafetyTrips until it is back in band and
    /// reset.
    /// </summary>
    [Collection("Program folders")]
    public sealed class SafetyTripsTests
    {
        [Fact]
        public void ATripOfThe7200The7650OrARotaryAutosamplerShowsOnTheInstrumentUntilItIsReset()
        {
            // A 7650 on inlet one and a 7016D on inlet two.
            var instrument = InstrumentOnStandIns.Create(new EventAggregator(), change: configuration =>
            {
                configuration.InletOneValue = InletTypes.E7650;
                configuration.InletTwoValue = InletTypes.E7016D;
            });
            try
            {
                var trips = instrument.SafetyTrips;
                var bulkHead = instrument.Instrument7200.TemperatureZones.M1BulkHead;     // 200 °C for 30 s
                var gripper = instrument.Instrument7650.TemperatureZones.Gripper;         // 165 °C for 1 min
                var rotaryValve = instrument.RotaryAutoSamplers.Inlet2.GetTemperatureZone("RotaryValve"); // 150 °C for 1 min
                Thread.Sleep(500);
                Assert.False(trips.IsAnySafetyTripped);

                bulkHead.Controller.SetSetpoint(210, 100);
                gripper.Controller.SetSetpoint(175, 100);
                rotaryValve.Controller.SetSetpoint(160, 100);

                WaitUntil(() => trips.IsAnySafetyTripped, TimeSpan.FromSeconds(40));
                Assert.Equal(new[] { "M1BulkHead" }, Tripped(trips));
                WaitUntil(() => Tripped(trips).Length == 3, TimeSpan.FromSeconds(40));
                Assert.Equal(new[] { "Gripper", "M1BulkHead", "RotaryValve" }, Tripped(trips));
                Thread.Sleep(600);
                Assert.Equal(0, bulkHead.HeaterMax);   // the 7200 and the 7650 shut the heater
                Assert.Equal(0, gripper.HeaterMax);    // of a tripped zone down

                bulkHead.Controller.SetSetpoint(100, 100);
                gripper.Controller.SetSetpoint(100, 100);
                rotaryValve.Controller.SetSetpoint(100, 100);
                Thread.Sleep(600);

                instrument.Instrument7200.TemperatureZones.ResetSafety();
                Assert.Equal(new[] { "Gripper", "RotaryValve" }, Tripped(trips));
                instrument.Instrument7650.TemperatureZones.ResetSafety();
                Assert.Equal(new[] { "RotaryValve" }, Tripped(trips));
                Assert.True(trips.IsAnySafetyTripped);
                rotaryValve.Controller.ResetSafety();
                Assert.False(trips.IsAnySafetyTripped);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        private static string[] Tripped(Belrador.SL2.Interfaces.ISafetyTrips trips)
            => trips.AllSafetyTripInfo.Where(i => i.IsSafetyTripped).Select(i => i.Name).OrderBy(n => n).ToArray();

        private static void WaitUntil(Func<bool> condition, TimeSpan timeout)
        {
            var end = DateTime.Now + timeout;
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(100);
        }
    }
}
