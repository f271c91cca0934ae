using System.Collections;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// 双键字典，按 (key1, key2) 存取。
    /// </summary>
    public class Dictionary<TKey1, TKey2, TValue> : IDictionary<TKey1, TKey2, TValue>, IEnumerable
    {
        /// <summary>
        /// Keyed by a value tuple, so each half is compared with its own default equality.
        /// </summary>
        private readonly Dictionary<(TKey1, TKey2), TValue> items = new Dictionary<(TKey1, TKey2), TValue>();

        /// <summary>
        /// Throws KeyNotFoundException when the pair is missing.
        /// </summary>
        public TValue this[TKey1 key1, TKey2 key2] => items[(key1, key2)];

        public void Add(TKey1 key1, TKey2 key2, TValue value)
        {
            // Throws ArgumentException if the pair is already present.
            items.Add((key1, key2), value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Yields pairs of a (key1, key2) tuple and its value.
            return items.GetEnumerator();
        }
    }
}
