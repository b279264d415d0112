/*
 * Builds the lookup from each ProcessType value to the process object that runs it. All nineteen
 * processes are created at once when the map is constructed, not when first asked for. Every
 * process receives the same event aggregator and core instance, so all of them work against that
 * one shared pair. Storing and retrieving entries by key is left to ProcessMapBase.
 */
using Belrador.Common.Modules.Map.Base;
using Belrador.Common.Modules.Navigation.Maps;
using Belrador.Common.Modules.Process.Commands;
using BelraRa.Infrastructure.Enums;
using BelraRa.Models.Core;
using BelraRa.Modules.BakeOut.Process;
using BelraRa.Modules.CoolDown.Process;
using BelraRa.Modules.Cts.Process;
using BelraRa.Modules.Diagnostics.Process;
using BelraRa.Modules.FlowRate.Process;
using BelraRa.Modules.IdleSetpoints.Process;
using BelraRa.Modules.LeakCheck.Process;
using BelraRa.Modules.MorningSystem.Process;
using BelraRa.Modules.RealTimeCalibration.Process;
using BelraRa.Modules.SafetyProcess;
using BelraRa.Modules.Sequence.Process;
using BelraRa.Modules.SixLTray.Process;
using BelraRa.Modules.TrapCondition.Process;
using BelraRa.Modules.ValveCalibration.Process;
using Prism.Events;

namespace BelraRa.Infrastructure.Maps
{
    /// <summary>
    /// Process map
    /// </summary>
    internal sealed class ProcessMap : ProcessMapBase<ProcessType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessMap" /> class.
        /// </summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        /// <param name="core">The core.</param>
        internal ProcessMap(IEventAggregator eventAggregator, Core core)
        {
            // Each ProcessType value appears in only one line here. A new process therefore needs
            // both its enum value and its own line in this list, because nothing else in this
            // constructor maps it.
            AddMapItem(ProcessType.BakeOut, new BakeOutProcess(eventAggregator, core));
            AddMapItem(ProcessType.CoolDown, new CoolDownProcess(eventAggregator, core));
            AddMapItem(ProcessType.CtsLeakCheck, new CtsLeakCheckProcess(eventAggregator, core));
            AddMapItem(ProcessType.Diagnostics, new DiagnosticsProcess(eventAggregator, core));
            AddMapItem(ProcessType.FlowRate, new FlowRateProcess(eventAggregator, core));
            // The flow-rate family has six separate keys, each bound to its own process class. A
            // caller chooses the variant by which key it asks for, not by passing options to one
            // shared process.
            AddMapItem(ProcessType.FlowRateByDAC, new FlowRateProcessByDAC(eventAggregator, core));
            AddMapItem(ProcessType.FlowRateExtendedVolume, new FlowRateExtendedVolumeProcess(eventAggregator, core));
            AddMapItem(ProcessType.FlowRateByDACUsingATM, new FlowRateProcessByDACUsingATM(eventAggregator, core));
            AddMapItem(ProcessType.FlowRateByDACUsingATMC2, new FlowRateProcessByDACUsingATMC2(eventAggregator, core));
            AddMapItem(ProcessType.FlowRateTest, new FlowRateProcessTest(eventAggregator, core));
            AddMapItem(ProcessType.IdleSetpoints, new IdleSetpointsProcess(eventAggregator, core));
            AddMapItem(ProcessType.LeakCheck, new LeakCheckProcess(eventAggregator, core));
            AddMapItem(ProcessType.MorningSystem, new MorningSystemProcess(eventAggregator, core));
            AddMapItem(ProcessType.RealTimeCalibration, new RealTimeCalibrationProcess(eventAggregator, core));
            AddMapItem(ProcessType.Safety, new SafetyProcess(eventAggregator, core));
            AddMapItem(ProcessType.Sequence, new SequenceProcess(eventAggregator, core));
            AddMapItem(ProcessType.SixLTray, new SixLTrayProcess(eventAggregator, core));
            AddMapItem(ProcessType.TrapCondition, new TrapConditionProcess(eventAggregator, core));
            // Every constructor call above runs as the map is built, so any work a process does in
            // its constructor happens here, in this listed order.
            AddMapItem(ProcessType.ValveCalibration, new ValveCalibrationProcess(eventAggregator, core));
        }
    }
}
