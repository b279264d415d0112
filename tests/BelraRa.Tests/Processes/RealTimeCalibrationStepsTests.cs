/*
 * Drives the real-time calibration's initial pressure, final pressure and calculation steps
 * through a small process on a StepCore built over InstrumentOnStandIns, with the configuration
 * loaded from its default file. The process runs on a worker task while the test thread acts as
 * the operator: it polls the Step property the process sets before each step, waits, and then
 * calls Continue. The parameters' Method is the view model, so the flow rate the calculation works
 * out lands on the view model, and the assertions read it there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using BelraRa.Infrastructure.Enums;
using BelraRa.Modules.Configuration.ViewModels;
using BelraRa.Modules.RealTimeCalibration;
using BelraRa.Modules.RealTimeCalibration.Process.Parameters;
using BelraRa.Modules.RealTimeCalibration.Process.Steps;
using BelraRa.Properties;
using BelraRa.Tests.Instrument;
using Prism.Events;
using Xunit;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The real-time calibration's operator steps, run in the process's order on the instrument with
    /// the device stand-ins: the operator's Continue starts and ends the fill, and the calculation
    /// stores the fill's flow rate for the sampler.
    /// </summary>
    [Collection("Program folders")]
    public sealed class RealTimeCalibrationStepsTests : IDisposable
    {
        /// <summary>Runs the initial pressure, final pressure and calculation steps as the process does.</summary>
        private sealed class FillProcess : ProcessBase
        {
            private readonly StepCore _Core;
            /// <summary>
            /// Called at the start of each run, so the parameters get this process's
            /// ProcessStatusPublisher. The test's lambda also reads the view model, which is
            /// assigned only after this process is built.
            /// </summary>
            private readonly Func<IProcessStatusPublisher, RealTimeCalibrationParameters> _CreateParameters;

            internal FillProcess(IEventAggregator eventAggregator, StepCore core, Func<IProcessStatusPublisher, RealTimeCalibrationParameters> createParameters)
                : base(eventAggregator)
            {
                _Core = core;
                _CreateParameters = createParameters;
            }

            /// <summary>
            /// Name of the step about to run, set before it starts. The test polls it to know when
            /// to call Continue, and after the run it shows how far the process got. "S06" labels
            /// the S05_Calculation step.
            /// </summary>
            internal string Step { get; private set; }

            /// <summary>
            /// Runs the three steps in order on one set of parameters and stops at the first whose
            /// PerformWork returns false. The result is therefore true exactly when some step's
            /// PerformWork returned false.
            /// </summary>
            protected override bool PerformProcess(object arg)
            {
                var parameters = _CreateParameters(ProcessStatusPublisher);
                Step = "S02";
                if (!PerformWork(new S02_InitialPressure(_Core, parameters)))
                    return true;
                Step = "S04";
                if (!PerformWork(new S04_FinalPressure(_Core, parameters)))
                    return true;
                Step = "S06";
                return !PerformWork(new S05_Calculation(_Core, parameters));
            }
        }

        private readonly EventAggregator _EventAggregator = new EventAggregator();
        private readonly StepCore _Core;

        public RealTimeCalibrationStepsTests()
        {
            // Settings.Default is shared by every test in the collection, so the flag is set
            // before the core is built and cleared again in Dispose.
            Settings.Default.IsTestMode = true;
            _Core = new StepCore(_EventAggregator, InstrumentOnStandIns.Create(_EventAggregator));
        }

        public void Dispose()
        {
            // The step core is disposed before the instrument under it is shut down.
            _Core.Dispose();
            _Core.TheInstrument.ShutDown();
            Settings.Default.IsTestMode = false;
        }

        [Fact]
        public async Task The_operators_continues_time_the_fill_and_the_calculation_stores_its_flow_rate_for_the_sampler()
        {
            var configuration = new ConfigurationViewModel(_EventAggregator);
            configuration.LoadDefaultFile();
            // Declared as null first so the parameters lambda can capture it. That lambda runs
            // only when the process starts, which is after the assignment below.
            RealTimeCalibrationViewModel viewModel = null;
            var process = new FillProcess(_EventAggregator, _Core,
                p => new RealTimeCalibrationParameters(configuration.ShallowCloneOfUnderLyingModel(), p) { Method = viewModel });
            viewModel = new RealTimeCalibrationViewModel(_EventAggregator, process);
            viewModel.SamplerType = SamplerTypes.One;
            viewModel.InitialPressure = 29;
            viewModel.FinalPressure = 14;

            // Start returns only when the process ends, so it runs on a worker task while this
            // thread plays the operator's Continues.
            Task run = Task.Run(() => process.Start(null));
            Assert.True(SpinWait.SpinUntil(() => process.Step == "S02", 5000));
            Thread.Sleep(600);
            process.Continue();
            Assert.True(SpinWait.SpinUntil(() => process.Step == "S04", 5000));
            // The time between the two Continues is the fill time, and the flow-rate range below
            // is worked out from it.
            Thread.Sleep(2500);
            process.Continue();
            // WaitAsync throws a TimeoutException if the calculation has not ended within 20 s.
            await run.WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Equal("S06", process.Step);
            // 15 inHg of 29.92 in about 2.5 s (0.04 min, rounded as the step rounds).
            Assert.InRange(viewModel.FlowRate, 1400 * 0.501 / 0.06, 1400 * 0.501 / 0.03);
            // The bounds above come to about 11690 and 23380. The sampler 1 rate must be the very
            // same value.
            Assert.Equal(viewModel.FlowRate, viewModel.Sampler1FlowRate);
            // Time to fill is 1400 divided by the flow rate, rounded to two places; for example, a
            // rate of 17535 gives 0.0798, which rounds to 0.08.
            Assert.Equal(Math.Round(1400 / viewModel.FlowRate, 2), viewModel.Sampler1TimeToFill);
        }
    }
}
