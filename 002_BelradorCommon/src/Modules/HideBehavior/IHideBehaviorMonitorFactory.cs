/*
 * Builds key-watching monitors from one value or from a collection of values.
 */
using System.Collections;

namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// Makes monitors of the value published under a key.
    /// </summary>
    public static class IHideBehaviorMonitorFactory
    {
        public static IHideBehaviorMonitor CreateSingleValueMonitor(object value, IdMatchBehavior idMatchBehavior, string key)
        {
            // Wraps the single value in a one-element array, so both methods share the same
            // matching.
            return new HideBehaviorMonitor(new[] { value }, idMatchBehavior, key);
        }

        public static IHideBehaviorMonitor CreateMultiValueMonitor(IEnumerable values, IdMatchBehavior idMatchBehavior, string key)
        {
            return new HideBehaviorMonitor(values, idMatchBehavior, key);
        }
    }
}
