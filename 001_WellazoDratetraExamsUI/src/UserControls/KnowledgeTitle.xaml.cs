/*
 * Header control for one node of a knowledge tree. It holds a title, counts, progress and state
 * flags, and raises an event when its start button or the node itself is clicked. The flagged
 * properties are registered by the static constructor and read and written by name through a
 * helper. The Knowledge node is a plain property that the caller must set, and both events pass it
 * on unchanged.
 */
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Wpf;
using Wellazo.Wpf.Attributes;
using System;
using System.Windows;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// KnowledgeTitle.xaml 的交互逻辑
    /// </summary>
    public partial class KnowledgeTitle
    {
        /// <summary>
        /// The static constructor runs before the first instance is built, so every
        /// [DependencyProperty] property is registered before any getter or setter looks it up by
        /// name.
        /// </summary>
        static KnowledgeTitle()
        {
            DependencyPropertyAttribute.RegisterDependencyProperties<KnowledgeTitle>();
        }

        [DependencyProperty]
        public bool IsCollaspe
        {
            // Values are looked up by name, so the nameof string must match the property name;
            // nameof keeps them in step if a property is renamed.
            get => (bool)DependencyObjectHelper.GetValue(this, nameof(IsCollaspe), null);
            set => DependencyObjectHelper.SetValue(this, nameof(IsCollaspe), value, null);
        }

        [DependencyProperty]
        public string Title
        {
            get => (string)DependencyObjectHelper.GetValue(this, nameof(Title), null);
            set => DependencyObjectHelper.SetValue(this, nameof(Title), value, null);
        }

        [DependencyProperty]
        public bool IsOnlyTitle
        {
            get => (bool)DependencyObjectHelper.GetValue(this, nameof(IsOnlyTitle), null);
            set => DependencyObjectHelper.SetValue(this, nameof(IsOnlyTitle), value, null);
        }

        [DependencyProperty]
        public bool IsEnableStart
        {
            get => (bool)DependencyObjectHelper.GetValue(this, nameof(IsEnableStart), null);
            set => DependencyObjectHelper.SetValue(this, nameof(IsEnableStart), value, null);
        }

        [DependencyProperty]
        public bool IsLost
        {
            get => (bool)DependencyObjectHelper.GetValue(this, nameof(IsLost), null);
            set => DependencyObjectHelper.SetValue(this, nameof(IsLost), value, null);
        }

        [DependencyProperty]
        public int Level
        {
            get => (int)DependencyObjectHelper.GetValue(this, nameof(Level), null);
            set => DependencyObjectHelper.SetValue(this, nameof(Level), value, null);
        }


        /// <summary>
        /// QuestionCount, Process and Correct are strings, so the caller formats the numbers before
        /// assigning them.
        /// </summary>
        [DependencyProperty]
        public string QuestionCount
        {
            get => (string)DependencyObjectHelper.GetValue(this, nameof(QuestionCount), null);
            set => DependencyObjectHelper.SetValue(this, nameof(QuestionCount), value, null);
        }

        [DependencyProperty]
        public string Process
        {
            get => (string)DependencyObjectHelper.GetValue(this, nameof(Process), null);
            set => DependencyObjectHelper.SetValue(this, nameof(Process), value, null);
        }

        [DependencyProperty]
        public string Correct
        {
            get => (string)DependencyObjectHelper.GetValue(this, nameof(Correct), null);
            set => DependencyObjectHelper.SetValue(this, nameof(Correct), value, null);
        }

        [DependencyProperty]
        public bool IsZeroQuestion
        {
            get => (bool)DependencyObjectHelper.GetValue(this, nameof(IsZeroQuestion), null);
            set => DependencyObjectHelper.SetValue(this, nameof(IsZeroQuestion), value, null);
        }

        /// <summary>
        /// Both events carry the Knowledge node rather than this control, so handlers can act on
        /// the tree node directly.
        /// </summary>
        public event EventHandler<EventArgs<ITreeNode<Knowledge>>> OnStart;
        public event EventHandler<EventArgs<ITreeNode<Knowledge>>> OnNodeClick;
        /// <summary>
        /// This is not a dependency property, so it raises no change notification; it is only read
        /// when a button is clicked.
        /// </summary>
        public ITreeNode<Knowledge> Knowledge { get; set; }
        public KnowledgeTitle()
        {
            InitializeComponent();
        }

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // The null-conditional call means a click with no subscriber does nothing. If
            // Knowledge was never set, handlers receive null.
            OnStart?.Invoke(this, new EventArgs<ITreeNode<Knowledge>>(Knowledge));
        }

        private void BtnNode_Click(object sender, RoutedEventArgs e)
        {
            OnNodeClick?.Invoke(this, new EventArgs<ITreeNode<Knowledge>>(Knowledge));
        }
    }
}
