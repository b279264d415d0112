using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belrador.Common.Modules.Process;
using Belrador.Common.Modules.Timers;

namespace BelraRa.Tests.Processes
{
    /// <summary>
    /// The hardware around a run's running step: the reservoir pumps down while it is evacuated and
    /// fills by 2 psi (136 mL in the default 1 L reservoir) each time the flow opens, more than any
    /// flow of a run asks; the system pressure follows the pulse evacuation; and each clock the step
    /// starts (its start time, the times it notes) is moved two minutes back once, so its fixed
    /// waits pass at once.
    /// </summary>
    internal sealed class PlayedHardware
    {
        private const double PumpedDownPsia = 1.9;

        private readonly BelraRa.Models.Instruments.Instrument _Instrument;

        private bool _IsFlowOpen;

        internal PlayedHardware(BelraRa.Models.Instruments.Instrument instrument)
        {
            _Instrument = instrument;
        }

        /// <summary>
        /// Runs the process from its Start to its end, playing the hardware around each step it (or
        /// its sub-process) runs; the operator stops it once stopWhen holds.
        /// </summary>
        internal async Task Run(ProcessBase process, TimeSpan limit, Func<bool> stopWhen = null)
        {
            var task = Task.Run(() => process.Start(null));
            var deadline = DateTime.Now + limit;
            while (!task.IsCompleted && DateTime.Now < deadline)
            {
                await Task.Delay(50);
                if (stopWhen?.Invoke() == true)
                    process.Stop();
                if (ProcessEvents.RunningStepOrSubProcessStep(process) is TimerBase step)
                    Play(step);
            }
            await task.WaitAsync(TimeSpan.FromSeconds(5));
        }

        private void Play(TimerBase step)
        {
            var valves = _Instrument.Valves;
            var reservoir = _Instrument.PressureSensors.Reservoir;
            var isFlowOpen = valves.CtsResIsoValve;
            if (valves.CtsEvacReservoir && reservoir.Value > PumpedDownPsia)
                ProcessEvents.Read(reservoir, PumpedDownPsia);
            else if (isFlowOpen && !_IsFlowOpen)
                ProcessEvents.Read(reservoir, reservoir.Value + 2);
            _IsFlowOpen = isFlowOpen;
            var system = _Instrument.PressureSensors.System;
            if (step.Status.StartsWith("Evacuating system"))
                ProcessEvents.Read(system, 5);
            else if (step.Status.StartsWith("Pressurizing system"))
                ProcessEvents.Read(system, 16);
            var clocks = step.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(DateTime) || f.FieldType == typeof(DateTime?)).Append(ProcessEvents.StepStartTime);
            foreach (var clock in clocks)
            {
                if (clock.GetValue(step) is DateTime noted && DateTime.Now - noted < TimeSpan.FromMinutes(2))
                    clock.SetValue(step, noted - TimeSpan.FromMinutes(2));
            }
        }
    }
}
