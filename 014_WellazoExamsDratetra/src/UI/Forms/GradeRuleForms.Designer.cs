namespace Wellazo.Exams.Dratetra.UI.Forms
{
    partial class GradeRuleForms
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
            this.txtRule = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtRule
            // 
            this.txtRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRule.Location = new System.Drawing.Point(0, 0);
            this.txtRule.Multiline = true;
            this.txtRule.Name = "txtRule";
            this.txtRule.ReadOnly = true;
            this.txtRule.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtRule.Size = new System.Drawing.Size(684, 461);
            this.txtRule.TabIndex = 0;
            this.txtRule.WordWrap = false;
            // 
            // GradeRuleForms
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.txtRule);
            this.Name = "GradeRuleForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评分规则";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtRule;
    }
}
