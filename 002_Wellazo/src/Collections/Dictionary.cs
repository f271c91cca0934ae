using System.Collections;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// 双键字典，按 (key1, key2) 存取。
    /// </summary>
    public class Dictionary<TKey1, TKey2, TValue> : IDictionary<TKey1, TKey2, TValue>
    {
        private readonly Dictionary<(TKey1, TKey2), TValue> items = new Dictionary<(TKey1, TKey2), TValue>();

        public TValue this[TKey1 key1, TKey2 key2]
        {
            get => items[(key1, key2)];
            set => items[(key1, key2)] = value;
        }

        public void Add(TKey1 key1, TKey2 key2, TValue value)
        {
            items.Add((key1, key2), value);
        }

        public IEnumerator<KeyValuePair<(TKey1, TKey2), TValue>> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
