using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    public class TreeNode<T> : ITreeNode<T>
    {
        public TreeNode(T value)
        {
            Value = value;
        }

        public T Value { get; }

        /// <summary>
        /// Starts empty. Add children straight to this list.
        /// </summary>
        public IList<ITreeNode<T>> Children { get; } = new List<ITreeNode<T>>();
    }
}
