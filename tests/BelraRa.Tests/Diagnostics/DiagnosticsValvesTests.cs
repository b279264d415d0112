using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrador.MVVM.Commands;
using Belrador.SL2.Controllers;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Diagnostics.ViewModels;
using BelraRa.Modules.Diagnostics.ViewModels.E7032D;
using BelraRa.Modules.Diagnostics.ViewModels.E7200;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Diagnostics
{
    /// <summary>
    /// The 7200 diagnostics screen's valve buttons reach the board behind the link.
    /// </summary>
    [Collection("Program folders")]
    public sealed class DiagnosticsValvesTests
    {
        [Fact]
        public void AValveButtonOfThe7200DiagnosticsSwitchesTheValveOnItsBoard()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var configuration = ScreensTests.LoadedConfiguration(eventAggregator);
                var diagnostics = new E7200DiagnosticsViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel());
                var valves = diagnostics.E7200DiagnosticsValvesView;
                Devices.UnicardBoard board6 = Board(instrument, 6);
                WaitFor(() => instrument.Communication.Is7200Communicating);
                // The valves start closed; board 6's solenoids are inversed, so closed is 1.
                WaitFor(() => board6.Read("Solenoid1") == 1);

                Assert.True(valves.GCSplitCommand.CanExecute("True"));
                Perform(valves.GCSplitCommand, "True");
                Assert.True(instrument.Valves.GCSplitValve);
                WaitFor(() => board6.Read("Solenoid1") == 0);

                // A parameter that is no boolean leaves the valve as it is.
                Perform(valves.GCSplitCommand, "open");
                Assert.True(instrument.Valves.GCSplitValve);
                Perform(valves.GCSplitCommand, "False");
                WaitFor(() => board6.Read("Solenoid1") == 1);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// The 7032D diagnostics screen's valve buttons switch the valves of inlet one's 7032D,
        /// and its valve panel shows them as its board answers.
        /// </summary>
        [Fact]
        public void AValveButtonOfThe7032DDiagnosticsSwitchesTheValveAndTheScreenShowsIt()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator, change: q => q.InletOneValue = InletTypes.E7032D);
            try
            {
                var valves = new E7032DDiagnosticsViewModel(eventAggregator, instrument).DiagnosticsValves;
                WaitFor(() => instrument.RotaryAutoSamplers.Instrument7032D.IsCommunicating);
                Assert.True(valves.CryoValveToggleCommand.CanExecute(null));

                Perform(valves.CryoValveToggleCommand, "True");
                WaitFor(() => valves.Valves.CryoValve);
                Assert.False(valves.Valves.PressurizeValve);
                Perform(valves.CryoValveToggleCommand, null);
                WaitFor(() => !valves.Valves.CryoValve);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// The towers diagnostics' manual pressurize and vacuum buttons never leave the fill gas
        /// and the vacuum path open together: each closes the other side first.
        /// </summary>
        [Fact]
        public void ManualPressurizeAndVacuumOfTheTowersDiagnosticsCloseEachOthersValves()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var towers = new E7016DiagnosticsViewModel(eventAggregator, instrument);
                var valves = instrument.Valves;
                WaitFor(() => instrument.Instrument7200.IsCommunicating);

                Perform(towers.ManualVacuumCommand, "True");
                Assert.True(valves.CtsEvacControlValve);
                Assert.True(valves.CtsPumpIsoValve);
                Perform(towers.ManualPressurizeCommand, "True");
                Assert.True(valves.CtsPressureFillGasValve);
                Assert.False(valves.CtsEvacControlValve);
                Assert.False(valves.CtsPumpIsoValve);
                Perform(towers.ManualVacuumCommand, "True");
                Assert.False(valves.CtsPressureFillGasValve);
                Assert.True(valves.CtsPumpIsoValve);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// A heater button switches the zone on at the screen's setpoint held within the zone's
        /// limits (the clamp is written back to the screen), at the power it allows, and off again.
        /// </summary>
        [Fact]
        public void AHeaterButtonSendsTheSetpointWithinTheZonesLimitsAndSwitchesItOff()
        {
            var eventAggregator = new EventAggregator();
            var instrument = InstrumentOnStandIns.Create(eventAggregator);
            try
            {
                var configuration = ScreensTests.LoadedConfiguration(eventAggregator);
                var heaters = new E7200DiagnosticsViewModel(eventAggregator, instrument, configuration.ShallowCloneOfUnderLyingModel()).E7200DiagnosticsHeatersViewModel;
                var bulkHead = instrument.Instrument7200.TemperatureZones.M1BulkHead;
                var trap1 = instrument.Instrument7200.TemperatureZones.Trap1;

                heaters.HeaterSetpoint = 500;
                Assert.Equal(230, heaters.HeaterSetpoint);
                heaters.HeaterSetpoint = 220;
                Perform(heaters.M1BulkHeadToggleCommand, "True");
                Assert.Equal(200, heaters.HeaterSetpoint);
                Assert.Equal(200, bulkHead.Setpoint);
                Assert.Equal(127, bulkHead.HeaterMax);
                // The traps may take full power.
                Perform(heaters.HeaterTrap1ToggleCommand, "True");
                Assert.Equal(255, trap1.HeaterMax);
                // The board stand-in reads the setpoint back as the zone's temperature.
                WaitFor(() => bulkHead.Value == 200);

                heaters.HeaterSetpoint = 20;
                Perform(heaters.M1BulkHeadToggleCommand, "True");
                Assert.Equal(70, bulkHead.Setpoint);

                Perform(heaters.M1BulkHeadToggleCommand, "False");
                Assert.Equal(0, bulkHead.Setpoint);
                Assert.Equal(0, bulkHead.HeaterMax);
            }
            finally
            {
                instrument.ShutDown();
            }
        }

        /// <summary>
        /// What the button does, run here and now: the command runs it on a worker whose
        /// completion goes through the WPF application.
        /// </summary>
        internal static void Perform(BelradorCommand command, object parameter)
        {
            var execute = (Func<object, System.Threading.Tasks.Task>)typeof(BelradorCommand)
                .GetField("_executeMethod", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);
            execute(parameter).Wait();
        }

        /// <summary>The device stand-in behind the instrument's board of that number.</summary>
        internal static Devices.UnicardBoard Board(BelraRa.Models.Instruments.Instrument instrument, byte boardNumber)
        {
            const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;
            var boards = (List<UnicardController>)typeof(MultiUnicardController).GetField("_Unicards", Members).GetValue(instrument.Instrument7200);
            return (Devices.UnicardBoard)typeof(UnicardController).GetProperty("Board", Members)
                .GetValue(boards.Single(q => q.BoardNumber == boardNumber));
        }

        internal static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }
    }
}
