namespace Wellazo.Exams.Dratetra
{
    partial class FrmGrade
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
            this.listGrade = new System.Windows.Forms.ListView();
            this.columnNo = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnScore = new System.Windows.Forms.ColumnHeader();
            this.columnGrade = new System.Windows.Forms.ColumnHeader();
            this.columnMessage = new System.Windows.Forms.ColumnHeader();
            this.lblTotal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listGrade
            // 
            this.listGrade.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNo,
            this.columnType,
            this.columnScore,
            this.columnGrade,
            this.columnMessage});
            this.listGrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listGrade.FullRowSelect = true;
            this.listGrade.GridLines = true;
            this.listGrade.Location = new System.Drawing.Point(0, 30);
            this.listGrade.Name = "listGrade";
            this.listGrade.Size = new System.Drawing.Size(684, 371);
            this.listGrade.TabIndex = 1;
            this.listGrade.UseCompatibleStateImageBehavior = false;
            this.listGrade.View = System.Windows.Forms.View.Details;
            // 
            // columnNo
            // 
            this.columnNo.Text = "题号";
            this.columnNo.Width = 50;
            // 
            // columnType
            // 
            this.columnType.Text = "题型";
            this.columnType.Width = 100;
            // 
            // columnScore
            // 
            this.columnScore.Text = "分值";
            this.columnScore.Width = 50;
            // 
            // columnGrade
            // 
            this.columnGrade.Text = "得分";
            this.columnGrade.Width = 50;
            // 
            // columnMessage
            // 
            this.columnMessage.Text = "评分信息";
            this.columnMessage.Width = 420;
            // 
            // lblTotal
            // 
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTotal.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblTotal.ForeColor = System.Drawing.Color.Red;
            this.lblTotal.Location = new System.Drawing.Point(0, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblTotal.Size = new System.Drawing.Size(684, 30);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmGrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 401);
            this.Controls.Add(this.listGrade);
            this.Controls.Add(this.lblTotal);
            this.Name = "FrmGrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "评分";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listGrade;
        private System.Windows.Forms.ColumnHeader columnNo;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnScore;
        private System.Windows.Forms.ColumnHeader columnGrade;
        private System.Windows.Forms.ColumnHeader columnMessage;
        private System.Windows.Forms.Label lblTotal;
    }
}
