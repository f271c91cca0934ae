namespace Wellazo.Collections
{
    /// <summary>
    /// 双键字典。
    /// </summary>
    public interface IDictionary<TKey1, TKey2, TValue>
    {
        /// <summary>
        /// Read-only two-key lookup. Adding is left to implementations.
        /// </summary>
        TValue this[TKey1 key1, TKey2 key2] { get; }
    }
}
