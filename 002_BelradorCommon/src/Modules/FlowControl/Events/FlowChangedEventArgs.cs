using System;

namespace Belrador.Common.Modules.FlowControl.Events
{
    /// <summary>
    /// A snapshot of the flow: whether it flows, the rate and volume with their setpoints, and the
    /// proportional valve DAC.
    /// </summary>
    public class FlowChangedEventArgs : EventArgs
    {
        public FlowChangedEventArgs(bool isFlowing, double flowRate, double flowRateSetpoint, double volume, double volumeSetpoint, byte dac)
        {
            IsFlowing = isFlowing;
            FlowRate = flowRate;
            FlowRateSetpoint = flowRateSetpoint;
            Volume = volume;
            VolumeSetpoint = volumeSetpoint;
            DAC = dac;
        }

        public bool IsFlowing { get; }

        public double FlowRate { get; }

        public double FlowRateSetpoint { get; }

        public double Volume { get; }

        public double VolumeSetpoint { get; }

        public byte DAC { get; }
    }
}
