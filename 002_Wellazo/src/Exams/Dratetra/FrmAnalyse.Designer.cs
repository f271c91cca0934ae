namespace Wellazo.Exams.Dratetra
{
    partial class FrmAnalyse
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
            this.richAnalyse = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richAnalyse
            // 
            this.richAnalyse.BackColor = System.Drawing.Color.White;
            this.richAnalyse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richAnalyse.Location = new System.Drawing.Point(0, 0);
            this.richAnalyse.Name = "richAnalyse";
            this.richAnalyse.ReadOnly = true;
            this.richAnalyse.Size = new System.Drawing.Size(584, 361);
            this.richAnalyse.TabIndex = 0;
            this.richAnalyse.Text = "";
            // 
            // FrmAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.richAnalyse);
            this.Name = "FrmAnalyse";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "试题评析";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox richAnalyse;
    }
}
