namespace Wellazo.Exams.Dratetra
{
    partial class KnowledgeFrm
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
            this.knowledgeTree = new Wellazo.Exams.Dratetra.UserControls.KnowledgeTree();
            this.SuspendLayout();
            // 
            // knowledgeTree
            // 
            this.knowledgeTree.BackColor = System.Drawing.Color.White;
            this.knowledgeTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.knowledgeTree.Location = new System.Drawing.Point(0, 0);
            this.knowledgeTree.Name = "knowledgeTree";
            this.knowledgeTree.Size = new System.Drawing.Size(784, 561);
            this.knowledgeTree.TabIndex = 0;
            this.knowledgeTree.Load += new System.EventHandler(this.knowledgeTree1_Load);
            // 
            // KnowledgeFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.knowledgeTree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "KnowledgeFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "按知识点练习";
            this.Load += new System.EventHandler(this.KnowledgeFrm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UserControls.KnowledgeTree knowledgeTree;
    }
}
