namespace Wellazo.Exams.Dratetra
{
    partial class ChoiceFrm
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
            this.lblNo = new System.Windows.Forms.Label();
            this.richTitle = new System.Windows.Forms.RichTextBox();
            this.panelItems = new System.Windows.Forms.FlowLayoutPanel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnFinish = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNo
            // 
            this.lblNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblNo.Location = new System.Drawing.Point(0, 0);
            this.lblNo.Name = "lblNo";
            this.lblNo.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblNo.Size = new System.Drawing.Size(684, 30);
            this.lblNo.TabIndex = 0;
            this.lblNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // richTitle
            // 
            this.richTitle.BackColor = System.Drawing.Color.White;
            this.richTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.richTitle.Location = new System.Drawing.Point(0, 30);
            this.richTitle.Name = "richTitle";
            this.richTitle.ReadOnly = true;
            this.richTitle.Size = new System.Drawing.Size(684, 160);
            this.richTitle.TabIndex = 1;
            this.richTitle.Text = "";
            // 
            // panelItems
            // 
            this.panelItems.AutoScroll = true;
            this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelItems.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.panelItems.Location = new System.Drawing.Point(0, 190);
            this.panelItems.Name = "panelItems";
            this.panelItems.Padding = new System.Windows.Forms.Padding(8);
            this.panelItems.Size = new System.Drawing.Size(684, 173);
            this.panelItems.TabIndex = 2;
            this.panelItems.WrapContents = false;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.BtnPrev);
            this.panelButtons.Controls.Add(this.BtnNext);
            this.panelButtons.Controls.Add(this.BtnFinish);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 363);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(684, 38);
            this.panelButtons.TabIndex = 3;
            // 
            // BtnPrev
            // 
            this.BtnPrev.Location = new System.Drawing.Point(12, 7);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(75, 23);
            this.BtnPrev.TabIndex = 0;
            this.BtnPrev.Text = "上一题";
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Location = new System.Drawing.Point(93, 7);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(75, 23);
            this.BtnNext.TabIndex = 1;
            this.BtnNext.Text = "下一题";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnFinish
            // 
            this.BtnFinish.Location = new System.Drawing.Point(597, 7);
            this.BtnFinish.Name = "BtnFinish";
            this.BtnFinish.Size = new System.Drawing.Size(75, 23);
            this.BtnFinish.TabIndex = 2;
            this.BtnFinish.Text = "完成";
            this.BtnFinish.UseVisualStyleBackColor = true;
            this.BtnFinish.Click += new System.EventHandler(this.BtnFinish_Click);
            // 
            // ChoiceFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(684, 401);
            this.Controls.Add(this.panelItems);
            this.Controls.Add(this.richTitle);
            this.Controls.Add(this.lblNo);
            this.Controls.Add(this.panelButtons);
            this.Name = "ChoiceFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择题";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.RichTextBox richTitle;
        private System.Windows.Forms.FlowLayoutPanel panelItems;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button BtnPrev;
        private System.Windows.Forms.Button BtnNext;
        protected System.Windows.Forms.Button BtnFinish;
    }
}
