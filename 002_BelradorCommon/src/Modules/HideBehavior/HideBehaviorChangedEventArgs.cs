/*
 * A key and its new value, carried as event data.
 */
using System;

namespace Belrador.Common.Modules.HideBehavior
{
    public class HideBehaviorChangedEventArgs : EventArgs
    {
        public HideBehaviorChangedEventArgs(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public object Value { get; }
    }
}
