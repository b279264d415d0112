namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// A monitor that joins other monitors, by And unless told otherwise.
    /// </summary>
    public interface IAggregateHideBehaviorMonitor : IHideBehaviorMonitor
    {
        string Name { get; }

        void AddHideBehaviorMonitor(IHideBehaviorMonitor monitor);

        void SetAggregateHideBehavior(AggregateHideBehavior behavior);
    }
}
