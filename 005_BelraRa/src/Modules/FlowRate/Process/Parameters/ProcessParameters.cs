/*
 * Holds the inputs one flow process passes to its step. Each process sets only the field it needs:
 * FlowRate, FlowRateDAC or Volume. The constructor turns on the second pulse-evac flag, sets a
 * volume cutoff of 100 and allows 4 attempts. All other values start at their type defaults: false
 * or 0.
 */
namespace BelraRa.Modules.FlowRate.Process.Parameters
{
    internal class ProcessParameters : BelraRa.Infrastructure.Models.ParametersBase
    {
        internal ProcessParameters(Modules.Configuration.Models.ConfigurationModel configuration, Belrador.Common.Modules.Process.IProcessStatusPublisher processStatusPublisher)
            : base(configuration, processStatusPublisher)
        {
            this.IsPulseEvacEnabled_2 = true;
            this.PulseEvacVolumeCutOff = 100D;
            this.PulseEvacAttempts = 4;

        }


        internal double FlowRate { get; set; }

        /// <summary>
        /// A byte, so callers must supply a value from 0 to 255.
        /// </summary>
        internal byte FlowRateDAC { get; set; }

        internal bool IsPulseEvacEnabled_1 { get; set; }

        internal bool IsPulseEvacEnabled_2 { get; set; }

        internal int PulseEvacAttempts { get; set; }

        internal double PulseEvacReservoirCutOff { get; set; }

        internal double PulseEvacReservoirDiff { get; set; }

        internal double PulseEvacVolumeCutOff { get; set; }

        internal double ReservoirCutoff { get; set; }

        internal double Volume { get; set; }

    }
}
