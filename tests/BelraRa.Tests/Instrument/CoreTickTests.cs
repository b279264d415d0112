using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrador.Common.Modules.ApplicationStatus.Events;
using Belrador.Common.Modules.Process;
using Belrador.SL2.Controllers;
using Belrador.SL2.Models.Components;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Instrument
{
    /// <summary>
    /// Core's timer tick: while no process of its busy list runs, it keeps the boards' link
    /// active and reports a tripped heater safety as its error; while one runs, it does neither.
    /// </summary>
    [Collection("Program folders")]
    public sealed class CoreTickTests
    {
        [Fact]
        public void The_tick_keeps_the_link_active_and_reports_the_tripped_zones_only_while_no_process_is_busy()
        {
            var eventAggregator = new EventAggregator();
            var errors = new List<string>();
            // Only errors filtered for Core are collected, so messages raised elsewhere do not
            // count.
            eventAggregator.GetEvent<ErrorChangedEvent>().Subscribe(e => { if (e.Filter == "Core") errors.Add(e.Value); });
            var core = InstrumentOnStandIns.CreateCore(eventAggregator);
            var instrument = InstrumentOnStandIns.InstrumentOf(core);
            try
            {
                // Waits 600 ms after the instrument is created before the test touches board 4.
                Thread.Sleep(600);
                var board = StandInDevices.Board(instrument.Instrument7200, 4);
                var trip = core.SafetyTrips.AllSafetyTripInfo.First(s => s.Name == "M1BulkHead");
                // Trip is non-public, so it is invoked by reflection with 500.0 and the current
                // time to leave the zone tripped.
                typeof(TemperatureSafety).GetMethod("Trip", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(trip, new object[] { 500.0, DateTime.Now });
                var bakeOut = new ProcessStatusPublisher(eventAggregator, "BakeOutProcess", "Default");

                bakeOut.SetIsBusy(true);
                // The channel is zeroed first, so a 1 read later can only have come from a tick.
                board.Write(UnicardController.LinkActiveChannel, 0);
                InstrumentOnStandIns.Tick(core);
                Assert.Equal(0, board.Read(UnicardController.LinkActiveChannel));
                Assert.Empty(errors);

                bakeOut.SetIsBusy(false);
                InstrumentOnStandIns.Tick(core);
                Assert.Equal(1, board.Read(UnicardController.LinkActiveChannel));
                Assert.Equal(new[] { "Heater safety has been tripped: M1BulkHead" }, errors);
            }
            finally
            {
                instrument.ShutDown();
            }
        }
    }
}
