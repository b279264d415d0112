/*
 * Declares a four-stage profile in which each stage is a read-only duration and temperature pair,
 * exposed as eight doubles from Stage1 to Stage4.
 */
namespace BelraRa.Modules.Temperatures.Models
{
    public interface ITrapConditionerSettings
    {
        double Stage1Duration { get; }
        double Stage1Temperature { get; }
        double Stage2Duration { get; }
        double Stage2Temperature { get; }
        double Stage3Duration { get; }
        double Stage3Temperature { get; }
        double Stage4Duration { get; }
        double Stage4Temperature { get; }
    }
}
