/*
 * The read-only flow readings a flow display binds to.
 */
namespace Belrador.Common.Modules.FlowControl.Interfaces
{
    /// <summary>
    /// What a flow display shows.
    /// </summary>
    public interface IFlowRateViewModel
    {
        byte DAC { get; }

        /// <summary>
        /// DAC expressed as a whole percentage of its full scale.
        /// </summary>
        int DACPercentage { get; }

        double FlowRate { get; }

        double FlowRateSetpoint { get; }

        bool IsFlowing { get; }

        double Volume { get; }

        double VolumeSetpoint { get; }
    }
}
