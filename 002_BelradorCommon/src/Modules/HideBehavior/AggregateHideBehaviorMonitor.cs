/*
 * Combines several hide monitors into one hidden state and reports when that combined state
 * changes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// Joins monitors: with And the item shows only while all of them show it, with Or while any
    /// does.
    /// </summary>
    internal sealed class AggregateHideBehaviorMonitor : IAggregateHideBehaviorMonitor
    {
        private readonly List<IHideBehaviorMonitor> _Monitors = new List<IHideBehaviorMonitor>();
        private AggregateHideBehavior _AggregateHideBehavior = AggregateHideBehavior.And;

        internal AggregateHideBehaviorMonitor(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// With And, the item is hidden if any monitor hides, so with no monitors it shows. With
        /// Or, it is hidden only when there is at least one monitor and all of them hide; two
        /// monitors with one hidden leaves it shown.
        /// </summary>
        public bool IsHidden => _AggregateHideBehavior == AggregateHideBehavior.And
            ? _Monitors.Any(q => q.IsHidden)
            : _Monitors.Count > 0 && _Monitors.All(q => q.IsHidden);

        public void AddHideBehaviorMonitor(IHideBehaviorMonitor monitor)
        {
            _Monitors.Add(monitor);
        }

        public void SetAggregateHideBehavior(AggregateHideBehavior behavior)
        {
            _AggregateHideBehavior = behavior;
        }

        public bool Update(string key, object value)
        {
            bool wasHidden = IsHidden;
            foreach (IHideBehaviorMonitor monitor in _Monitors)
                monitor.Update(key, value);
            // Every monitor gets every key and filters by its own key. The result is true only if
            // the combined state flipped.
            return wasHidden != IsHidden;
        }
    }
}
