/*
 * Renders one knowledge node as a collapsible row and recursively builds rows for its descendants
 * in its constructor. Each child row sits in PanelChildren and links back through ParentItem. Each
 * row shows a title and an "excised/total" count, summed over a set of question types. Clicking
 * the begin button raises NodeClick, then refreshes the counts up through all ancestors and down
 * through all descendants using SelectQuestionTypes, and finally shows the parent form.
 */
namespace Wellazo.Exams.Dratetra.UserControls
{
    using Wellazo.Collections.Trees;
    using Wellazo.Exams.DataAccess;
    using Wellazo.Exams.Dratetra.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class TreeViewItem : UserControl
    {
        private Label lblTitle;
        private Panel panel1;
        private Panel panelHeader;
        private PictureBox picBox;
        private Panel PanelSpaceing;
        private IContainer components = null;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panel3;
        /// <summary>
        /// Holds the child TreeViewItem rows; UpdateSubItemQustionCount walks its Controls to reach
        /// them.
        /// </summary>
        private Panel PanelChildren;
        private Button BtnBegin;
        private Panel panel2;
        private Label lblCount;

        /// <summary>
        /// The handler is attached only to the child rows built here, so the caller must subscribe
        /// to this row's own NodeClick itself.
        /// </summary>
        public TreeViewItem(TreeNode<Knowledge> root, Subject subject, QuestionType[] questionTypes, bool showBtn, bool collapse = false, EventHandler<Wellazo.EventArgs<TreeViewItem>> handler = null)
        {
            this.InitializeComponent();
            this.QuestionTypes = questionTypes;
            this.Node = root;
            this.Subject = subject;

            this.BtnBegin.Visible = this.lblCount.Visible = showBtn;
            this.lblTitle.Text = root?.Value?.Name;
            if (showBtn)
                this.lblCount.Text = $"{root.Value.TotalExcisedCount.Where(o => questionTypes.Contains(o.Key)).Sum(o => o.Value)}/{root.Value.TotalCount.Where(o => questionTypes.Contains(o.Key)).Sum(o => o.Value)}";
            // Children are built only when the node has children and its total over questionTypes
            // is above zero; otherwise the toggle picture is hidden and the row stays a leaf.
            if (root.Children != null && root.Children.Count() > 0 && root.Value.TotalCount.Where(o => questionTypes.Contains(o.Key)).Sum(o => o.Value) > 0)
            {
                // Each child is built with its button shown, collapsed and wired to the same
                // handler, so clicks from the whole subtree reach one subscriber.
                foreach (var item in root.Children.OrderByDescending(o => o.Value.SourceCode))
                {
                    // ToArray gives each child its own copy of the type list, and ParentItem lets
                    // the child push count updates upward.
                    var views = new TreeViewItem(item as TreeNode<Knowledge>, this.Subject, this.QuestionTypes.ToArray(), true, true, handler) { Dock = DockStyle.Top, ParentItem = this };
                    this.PanelChildren.Controls.Add(views);
                    if (handler != null)
                        views.NodeClick += handler;
                }
                // Collapse is assigned only on this branch, so the toggle image and the visibility
                // of PanelChildren are set only for rows that have children.
                this.Collapse = collapse;
                this.picBox.Visible = true;
            }
            else
            {
                this.picBox.Visible = false;
            }
        }

        public event EventHandler<Wellazo.EventArgs<TreeViewItem>> NodeClick;

        /// <summary>
        /// Setting this swaps the toggle image and hides or shows PanelChildren; the stored flag
        /// starts as true.
        /// </summary>
        public bool Collapse
        {
            get
            {
                return this.collapse;
            }
            set
            {
                this.collapse = value;
                this.picBox.BackgroundImage = collapse ? Resources.tree_021 : Resources.tree_011;
                this.PanelChildren.Visible = !collapse;
            }
        }

        /// <summary>
        /// Null for the top row, which ends the upward recursion in UpdateQuestionCount.
        /// </summary>
        private TreeViewItem ParentItem { get; set; } = null;

        public TreeNode<Knowledge> Node { get; set; }

        public Subject Subject { get; set; }

        /// <summary>
        /// The filter last applied to the count label; BtnBegin_Click passes it to both update
        /// methods.
        /// </summary>
        public QuestionType[] SelectQuestionTypes { get; set; }

        /// <summary>
        /// The types given at construction; used as the fallback when an update receives an empty
        /// array, and always used to decide whether the button is enabled.
        /// </summary>
        private IList<QuestionType> QuestionTypes { get; set; }

        private bool collapse { get; set; } = true;

        private void BtnBegin_Click(object sender, EventArgs e)
        {
            // The handler runs first so it can set SelectQuestionTypes before the counts are
            // refreshed in both directions.
            if (NodeClick != null)
            {
                this.NodeClick.Invoke(sender, new Wellazo.EventArgs<TreeViewItem>(this));
                this.UpdateQuestionCount(this.SelectQuestionTypes);
                this.UpdateSubItemQustionCount(this.SelectQuestionTypes);
                this.ParentForm.Show();
            }
        }


        private void TreeViewItem_Paint(object sender, PaintEventArgs e)
        {
            // Only the bottom edge uses a solid style, so a 1-pixel light gray line is drawn under
            // the row and the other three edges are left undrawn.
            ControlPaint.DrawBorder(e.Graphics,
                           (sender as Control).ClientRectangle,
                           Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0), 1, ButtonBorderStyle.None,
                           Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None,
                           Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None,
                           Color.FromArgb(0xff, 0xF0, 0xF0, 0xF0), 1, ButtonBorderStyle.Solid);
        }

        private void picBox_Click(object sender, EventArgs e)
        {
            this.Collapse = !this.Collapse;
        }

        /// <summary>
        /// An empty argument falls back to QuestionTypes. The chosen filter is stored, the label is
        /// recomputed, and the call repeats on each ancestor with the same filter until ParentItem
        /// is null. The button is enabled from the total over the full QuestionTypes, not from the
        /// filter.
        /// </summary>
        public void UpdateQuestionCount(params QuestionType[] questionTypes)
        {
            var fs = questionTypes.Length == 0 ? this.QuestionTypes.ToArray() : questionTypes;
            questionTypes = this.SelectQuestionTypes = fs;
            this.lblCount.Text = $"{this.Node.Value.TotalExcisedCount.Where(x => questionTypes.Contains(x.Key)).Sum(m => m.Value)}/{this.Node.Value.TotalCount.Where(x => questionTypes.Contains(x.Key)).Sum(m => m.Value)}";
            var item = this.ParentItem;
            if (item != null)
                item.UpdateQuestionCount(questionTypes);
            this.BtnBegin.Enabled = this.Node.Value.TotalCount.Where(x => this.QuestionTypes.Contains(x.Key)).Sum(m => m.Value) > 0;
        }

        /// <summary>
        /// Walks PanelChildren depth first, setting each descendant's filter and label directly;
        /// unlike UpdateQuestionCount it does not change button state or climb to ancestors.
        /// </summary>
        public void UpdateSubItemQustionCount(params QuestionType[] questionType)
        {
            questionType = questionType.Length == 0 ? this.QuestionTypes.ToArray() : questionType;
            foreach (var item in this.PanelChildren.Controls)
            {
                if (item is TreeViewItem treeview)
                {
                    treeview.SelectQuestionTypes = questionType;
                    treeview.lblCount.Text = $"{treeview.Node.Value.TotalExcisedCount.Where(x => questionType.Contains(x.Key)).Sum(m => m.Value)}/{treeview.Node.Value.TotalCount.Where(x => questionType.Contains(x.Key)).Sum(m => m.Value)}";
                    treeview.UpdateSubItemQustionCount(questionType);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 48-pixel header runs, left to right: an 18-pixel blank panel, the toggle picture
        /// inside PanelSpaceing, the title filling the middle, then the count panel and the
        /// right-to-left button flow. Below it, panel3 leaves an 18-pixel margin beside
        /// PanelChildren, so each nested level is indented by 18 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblCount = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnBegin = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.PanelChildren = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.PanelSpaceing = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.PanelSpaceing.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.lblTitle);
            this.panelHeader.Controls.Add(this.panel2);
            this.panelHeader.Controls.Add(this.flowLayoutPanel1);
            this.panelHeader.Controls.Add(this.PanelSpaceing);
            this.panelHeader.Controls.Add(this.panel1);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(725, 48);
            this.panelHeader.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.lblCount);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(413, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(207, 48);
            this.panel2.TabIndex = 17;
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCount.ForeColor = System.Drawing.Color.Gray;
            this.lblCount.Location = new System.Drawing.Point(3, 19);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(0, 12);
            this.lblCount.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.BtnBegin);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(620, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(105, 48);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // BtnBegin
            // 
            this.BtnBegin.Location = new System.Drawing.Point(10, 8);
            this.BtnBegin.Margin = new System.Windows.Forms.Padding(0, 8, 10, 8);
            this.BtnBegin.Name = "BtnBegin";
            this.BtnBegin.Size = new System.Drawing.Size(85, 33);
            this.BtnBegin.TabIndex = 2;
            this.BtnBegin.Text = "开始做题";
            this.BtnBegin.UseVisualStyleBackColor = true;
            this.BtnBegin.Click += new System.EventHandler(this.BtnBegin_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(18, 48);
            this.panel1.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 48);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(18, 0);
            this.panel3.TabIndex = 18;
            // 
            // PanelChildren
            // 
            this.PanelChildren.AutoSize = true;
            this.PanelChildren.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelChildren.Location = new System.Drawing.Point(18, 48);
            this.PanelChildren.Name = "PanelChildren";
            this.PanelChildren.Size = new System.Drawing.Size(707, 0);
            this.PanelChildren.TabIndex = 19;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(44, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(369, 48);
            this.lblTitle.TabIndex = 19;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picBox
            // 
            this.picBox.BackColor = System.Drawing.Color.Transparent;
            this.picBox.BackgroundImage = global::Wellazo.Exams.Dratetra.Properties.Resources.tree_021;
            this.picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(23, 48);
            this.picBox.TabIndex = 14;
            this.picBox.TabStop = false;
            this.picBox.Click += new System.EventHandler(this.picBox_Click);
            // 
            // PanelSpaceing
            // 
            this.PanelSpaceing.BackColor = System.Drawing.Color.Transparent;
            this.PanelSpaceing.Controls.Add(this.picBox);
            this.PanelSpaceing.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanelSpaceing.Location = new System.Drawing.Point(18, 0);
            this.PanelSpaceing.Name = "PanelSpaceing";
            this.PanelSpaceing.Size = new System.Drawing.Size(26, 48);
            this.PanelSpaceing.TabIndex = 12;
            // 
            // TreeViewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.PanelChildren);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panelHeader);
            this.Name = "TreeViewItem";
            this.Size = new System.Drawing.Size(725, 48);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TreeViewItem_Paint);
            this.panelHeader.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.PanelSpaceing.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
