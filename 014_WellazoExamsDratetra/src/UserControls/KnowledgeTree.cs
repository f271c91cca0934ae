using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UserControls
{
    /// <summary>
    /// 知识点树：每个科目一棵 <see cref="TreeViewItem"/>，点击节点的“开始练习”时触发 <see cref="NodeClick"/>。
    /// </summary>
    public partial class KnowledgeTree : UserControl
    {
        public KnowledgeTree()
        {
            InitializeComponent();
        }

        public event EventHandler<Wellazo.EventArgs<TreeViewItem>> NodeClick;

        /// <summary>
        /// Only TreeViewItem children count here. Any other control in the panel is skipped.
        /// </summary>
        private IEnumerable<TreeViewItem> Items => PanelTrees.Controls.OfType<TreeViewItem>();

        /// <summary>
        /// 按科目建立知识点树，题量只计 <paramref name="questionTypes"/> 的试题。
        /// </summary>
        public void InitliazeTree(IDictionary<Subject, Tree<Knowledge>> trees, QuestionType[] questionTypes)
        {
            // The tree is rebuilt from scratch, and all earlier subject trees are removed first.
            PanelTrees.Controls.Clear();
            // Dock Top 后加入的排在上面，倒序加入使科目按 OldCode 从上到下排列。
            foreach (var tree in trees.OrderByDescending(o => o.Key.OldCode))
            {
                var item = new TreeViewItem(tree.Value.Root, tree.Key, questionTypes, true, false, Item_NodeClick) { Dock = DockStyle.Top };
                item.NodeClick += Item_NodeClick;
                PanelTrees.Controls.Add(item);
            }
            // 各节点记下所选题型（SelectQuestionTypes），点击节点时交给练习窗口。
            UpdateTree(trees.Keys.ToArray(), questionTypes);
        }

        /// <summary>
        /// 只显示 <paramref name="subjects"/> 的树，题量改按 <paramref name="questionTypes"/> 计。
        /// </summary>
        public void UpdateTree(Subject[] subjects, QuestionType[] questionTypes)
        {
            foreach (var item in Items)
            {
                // Contains uses Subject equality, so the subjects passed in must compare equal to
                // the ones the trees were built with.
                var shown = subjects.Contains(item.Subject);
                item.Visible = shown;
                // Hidden trees keep their old counts. They are recounted only when a later call
                // shows them again.
                if (shown)
                {
                    item.UpdateQuestionCount(questionTypes);
                    item.UpdateSubItemQustionCount(questionTypes);
                }
            }
        }

        private void Item_NodeClick(object sender, Wellazo.EventArgs<TreeViewItem> e)
        {
            // The event is re-raised with this control as sender. The args, which carry the
            // clicked item, pass through unchanged.
            NodeClick?.Invoke(this, e);
        }
    }
}
