namespace Wellazo.Exams.Dratetra.UI.Forms
{
    partial class ExamBarFrm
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
            this.lblStudent = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.progressTime = new System.Windows.Forms.ProgressBar();
            this.BtnCommit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblStudent
            // 
            this.lblStudent.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblStudent.ForeColor = System.Drawing.Color.White;
            this.lblStudent.Location = new System.Drawing.Point(0, 0);
            this.lblStudent.Name = "lblStudent";
            this.lblStudent.Size = new System.Drawing.Size(300, 36);
            this.lblStudent.TabIndex = 0;
            this.lblStudent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTime
            // 
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTime.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblTime.ForeColor = System.Drawing.Color.Yellow;
            this.lblTime.Location = new System.Drawing.Point(300, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(200, 36);
            this.lblTime.TabIndex = 1;
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressTime
            // 
            this.progressTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.progressTime.Location = new System.Drawing.Point(500, 0);
            this.progressTime.Name = "progressTime";
            this.progressTime.Size = new System.Drawing.Size(200, 36);
            this.progressTime.TabIndex = 2;
            // 
            // BtnCommit
            // 
            this.BtnCommit.BackColor = System.Drawing.Color.White;
            this.BtnCommit.Dock = System.Windows.Forms.DockStyle.Right;
            this.BtnCommit.Location = new System.Drawing.Point(724, 0);
            this.BtnCommit.Name = "BtnCommit";
            this.BtnCommit.Size = new System.Drawing.Size(76, 36);
            this.BtnCommit.TabIndex = 3;
            this.BtnCommit.Text = "交卷";
            this.BtnCommit.UseVisualStyleBackColor = false;
            this.BtnCommit.Click += new System.EventHandler(this.BtnCommit_Click);
            // 
            // ExamBarFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.RoyalBlue;
            this.ClientSize = new System.Drawing.Size(800, 36);
            this.Controls.Add(this.progressTime);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblStudent);
            this.Controls.Add(this.BtnCommit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ExamBarFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ExamBarFrm";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStudent;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ProgressBar progressTime;
        private System.Windows.Forms.Button BtnCommit;
    }
}
