/*
 * Declares two read-only values: an average flow rate and a total volume.
 */
namespace BelraRa.Modules.ReservoirData
{
    internal interface IReservoirData
    {
        double AverageFlowRate { get; }
        double TotalVolume { get; }
    }
}
