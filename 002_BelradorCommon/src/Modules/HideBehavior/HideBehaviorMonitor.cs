/*
 * Decides hidden or shown from the latest value published under one key, by matching that value
 * against a fixed list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belrador.Common.Modules.HideBehavior
{
    /// <summary>
    /// Watches the values published under one key. Until a value arrives, the item shows.
    /// </summary>
    internal sealed class HideBehaviorMonitor : IHideBehaviorMonitor
    {
        private readonly List<object> _Values;
        private readonly IdMatchBehavior _IdMatchBehavior;
        private readonly string _Key;

        internal HideBehaviorMonitor(IEnumerable values, IdMatchBehavior idMatchBehavior, string key)
        {
            // Copied once, so later changes to the caller's collection have no effect.
            _Values = values.Cast<object>().ToList();
            _IdMatchBehavior = idMatchBehavior;
            _Key = key;
        }

        public bool IsHidden { get; private set; }

        public bool Update(string key, object value)
        {
            if (key != _Key)
                return false;

            // Compared with object.Equals, so a null value matches a null entry.
            bool isMatch = _Values.Any(q => Equals(q, value));
            // With True, a match hides; otherwise a match shows and any other value hides.
            bool isHidden = _IdMatchBehavior == IdMatchBehavior.True ? isMatch : !isMatch;
            bool isChanged = isHidden != IsHidden;
            IsHidden = isHidden;
            return isChanged;
        }
    }
}
