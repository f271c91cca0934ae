using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// 树节点。
    /// </summary>
    public interface ITreeNode<T>
    {
        T Value { get; }

        /// <summary>
        /// Traversal follows the order of this list.
        /// </summary>
        IList<ITreeNode<T>> Children { get; }
    }
}
