/*
 * Makes named aggregate monitors, each starting with no monitors and the And behavior.
 */
namespace Belrador.Common.Modules.HideBehavior
{
    public static class IAggregateHideBehaviorMonitorFactory
    {
        public static IAggregateHideBehaviorMonitor Create(string name)
        {
            return new AggregateHideBehaviorMonitor(name);
        }
    }
}
