using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belrador.Common.Modules.Map.Base
{
    /// <summary>
    /// A fixed lookup that a derived map fills with AddMapItem, read by key (or by value with
    /// ReverseLookUp) and enumerated in the order the items were added.
    /// </summary>
    public abstract class GenericMapBase<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        #region Fields
        private readonly List<KeyValuePair<TKey, TValue>> _Items = new List<KeyValuePair<TKey, TValue>>();
        private readonly Dictionary<TKey, TValue> _Map = new Dictionary<TKey, TValue>();
        #endregion

        #region Properties
        public TValue this[TKey key] => _Map[key];

        public IEnumerable<TKey> Keys => _Items.Select(q => q.Key);

        public IEnumerable<TValue> Values => _Items.Select(q => q.Value);
        #endregion

        #region Methods
        /// <summary>
        /// Adds an item; a key can be added only once.
        /// </summary>
        protected void AddMapItem(TKey key, TValue value)
        {
            _Map.Add(key, value);
            _Items.Add(new KeyValuePair<TKey, TValue>(key, value));
        }

        public bool ContainsKey(TKey key)
        {
            return _Map.ContainsKey(key);
        }

        /// <summary>
        /// The key of the first item holding the value, or the default key when no item holds it.
        /// </summary>
        public TKey ReverseLookUp(TValue value)
        {
            return _Items.FirstOrDefault(q => EqualityComparer<TValue>.Default.Equals(q.Value, value)).Key;
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
