using System;
using System.Collections.Generic;

namespace Wellazo.Text
{
    public static class StringExtensions
    {
        /// <summary>
        /// 拆分形如 "k1=v1;k2=v2" 的字符串为键值对；空项跳过，没有键值分隔符的项值为空串。
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> SplitKeyValuePairs(this string text, string itemSeparator, string keyValueSeparator)
        {
            if (string.IsNullOrEmpty(text))
                yield break;
            // Only the first keyValueSeparator splits an item: "a=b=c;;d" gives ("a","b=c") and
            // ("d",""). Keys are neither trimmed nor deduplicated.
            foreach (var item in text.Split(new[] { itemSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = item.IndexOf(keyValueSeparator, StringComparison.Ordinal);
                if (index < 0)
                    yield return new KeyValuePair<string, string>(item, string.Empty);
                else
                    yield return new KeyValuePair<string, string>(item.Substring(0, index), item.Substring(index + keyValueSeparator.Length));
            }
        }
    }
}
