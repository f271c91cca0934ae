using System.Collections.Generic;

namespace Wellazo.Collections.Trees
{
    /// <summary>
    /// 以 <see cref="Root"/> 为根的树。
    /// </summary>
    public class Tree<T>
    {
        public Tree(TreeNode<T> root)
        {
            Root = root;
        }

        public TreeNode<T> Root { get; }

        /// <summary>
        /// 深度优先（先序）遍历：先根，再依次遍历各子树。
        /// </summary>
        public IEnumerable<ITreeNode<T>> DepthFirstTraversal()
        {
            var stack = new Stack<ITreeNode<T>>();
            stack.Push(Root);
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                // Children are pushed in reverse so the first child pops first. For example, root
                // A with children B and C yields A, B, C. Nodes are produced lazily as enumeration
                // proceeds.
                for (var i = node.Children.Count - 1; i >= 0; i--)
                    stack.Push(node.Children[i]);
            }
        }
    }
}
