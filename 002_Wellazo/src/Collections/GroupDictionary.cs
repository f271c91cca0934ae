using System;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    /// <summary>
    /// 分组字典：每个键对应一组值。
    /// </summary>
    public class GroupDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        /// <summary>
        /// 把值加入键的分组，分组不存在时新建。
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            // Existing groups need one lookup. A new group is registered empty, then filled below.
            if (!TryGetValue(key, out var group))
                Add(key, group = new List<TValue>());
            group.Add(value);
        }
    }

    public static class GroupDictionaryExtensions
    {
        /// <summary>
        /// Keeps source order within each group. An empty source gives an empty dictionary, and a
        /// null key throws.
        /// </summary>
        public static GroupDictionary<TKey, TValue> ToGroupDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector)
        {
            var dictionary = new GroupDictionary<TKey, TValue>();
            foreach (var item in source)
                dictionary.Add(keySelector(item), valueSelector(item));
            return dictionary;
        }
    }
}
