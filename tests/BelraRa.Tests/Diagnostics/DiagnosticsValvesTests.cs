using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrador.MVVM.Commands;
using Belrador.SL2.Controllers;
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
                var configuration = InstrumentOnStandIns.CreateConfigurationViewModel(eventAggregator);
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
