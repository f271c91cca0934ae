namespace Wellazo.Exams.Dratetra
{
    partial class GeneralExamForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralExamForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.MenuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAnswer = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNote = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCollected = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGrade = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAnalyse = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ucOperation1 = new Wellazo.Exams.UI.Forms.UserControls.UCOperation();
            this.menuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPreview,
            this.MenuAnswer,
            this.MenuNote,
            this.MenuItemCollected,
            this.MenuGrade,
            this.MenuAnalyse,
            this.MenuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(784, 25);
            this.menuStrip.TabIndex = 5;
            this.menuStrip.Text = "menuStrip1";
            // 
            // MenuPreview
            // 
            this.MenuPreview.Name = "MenuPreview";
            this.MenuPreview.Size = new System.Drawing.Size(85, 21);
            this.MenuPreview.Text = "操作演示(&D)";
            this.MenuPreview.Click += new System.EventHandler(MenuPreview_Click);
            //
            // MenuAnswer
            // 
            this.MenuAnswer.Name = "MenuAnswer";
            this.MenuAnswer.Size = new System.Drawing.Size(84, 21);
            this.MenuAnswer.Text = "查看答案(&A)";
            this.MenuAnswer.Click += new System.EventHandler(this.MenuAnswer_Click);
            // 
            // MenuNote
            // 
            this.MenuNote.Name = "MenuNote";
            this.MenuNote.Size = new System.Drawing.Size(62, 21);
            this.MenuNote.Text = "笔记(&N)";
            this.MenuNote.Visible = false;
            // 
            // MenuItemCollected
            // 
            this.MenuItemCollected.Name = "MenuItemCollected";
            this.MenuItemCollected.Size = new System.Drawing.Size(84, 21);
            this.MenuItemCollected.Text = "收藏试题(&C)";
            this.MenuItemCollected.Visible = false;
            this.MenuItemCollected.Click += new System.EventHandler(this.MenuItemCollected_Click);
            // 
            // MenuGrade
            // 
            this.MenuGrade.Name = "MenuGrade";
            this.MenuGrade.Size = new System.Drawing.Size(59, 21);
            this.MenuGrade.Text = "评分(&P)";
            this.MenuGrade.Visible = false;
            this.MenuGrade.Click += new System.EventHandler(this.MenuGrade_Click);
            // 
            // MenuAnalyse
            // 
            this.MenuAnalyse.Name = "MenuAnalyse";
            this.MenuAnalyse.Size = new System.Drawing.Size(83, 21);
            this.MenuAnalyse.Text = "试题评析(&Y)";
            this.MenuAnalyse.Click += new System.EventHandler(this.MenuAnalyse_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(61, 21);
            this.MenuHelp.Text = "帮助(&H)";
            this.MenuHelp.Click += new System.EventHandler(this.MenuHelp_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ucOperation1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 536);
            this.panel1.TabIndex = 6;
            // 
            // ucOperation1
            // 
            this.ucOperation1.BuildAllExeButton = true;
            this.ucOperation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOperation1.ExtractAll = false;
            this.ucOperation1.IsHideOtherQuestionTypeButton = false;
            this.ucOperation1.Location = new System.Drawing.Point(0, 0);
            this.ucOperation1.Name = "ucOperation1";
            this.ucOperation1.Size = new System.Drawing.Size(784, 536);
            this.ucOperation1.StudentExamPath = null;
            this.ucOperation1.TabIndex = 0;
            // 
            // GeneralExamForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GeneralExamForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExamForm_FormClosing);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem MenuPreview;
        private System.Windows.Forms.ToolStripMenuItem MenuGrade;
        private System.Windows.Forms.ToolStripMenuItem MenuNote;
        private System.Windows.Forms.ToolStripMenuItem MenuAnalyse;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuAnswer;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCollected;
        private System.Windows.Forms.Panel panel1;
        private Wellazo.Exams.UI.Forms.UserControls.UCOperation ucOperation1;
    }
}
