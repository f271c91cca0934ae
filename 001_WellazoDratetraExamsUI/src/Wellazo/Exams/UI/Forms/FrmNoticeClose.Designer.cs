using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Wellazo.Exams.UI.Forms
{
    public class FrmNoticeClose : System.Windows.Forms.Form
    {


        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button BtnForceClose;
        private System.Windows.Forms.TextBox txtContent;
        private IDictionary<string, Process> files { get; set; }

               public bool ForceClose { get; set; } = false;
         





        System.ComponentModel.IContainer components = null;
        public FrmNoticeClose(IDictionary<string, Process> files)
        {
            InitializeComponent();
            this.files = files;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("以下文件已被打开，请先保存并关闭文件：");
            foreach (var f in files)
            {
                sb.AppendLine(f.Key );
            }
            this.txtContent.Text = sb.ToString();
        }
        public FrmNoticeClose()
        {
            InitializeComponent();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        static IList<string> Process = new[] {
            "winword.exe",
            "excel.exe", "powerpnt.exe","MSACCESS.exe",
            "MSDEV.exe",    //vc6
            "nbncre.exe",
            "Vb6.exe","vfp6.exe",
            "wps.exe","java.exe","vcexpress.exe",
            "pythonw.exe" };
        public static void CloseProcess()
        {

            Process[] ps = System.Diagnostics.Process.GetProcesses();
            foreach (Process p in ps)
            {
                foreach (var n in Process)
                {
                    try
                    {
                        if (p.ProcessName.ToLower() == n.ToLower() || (p.ProcessName + ".exe").ToLower() == n.ToLower())
                            p.Kill();
                    }
                    catch (InvalidOperationException) { }
                    catch (System.ComponentModel.Win32Exception) { }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CloseProcess();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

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


        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            button2 = new System.Windows.Forms.Button();
            BtnForceClose = new System.Windows.Forms.Button();
            txtContent = new System.Windows.Forms.TextBox();
            panel1.SuspendLayout();
            SuspendLayout();

            // 
            // panel1
            // 
            panel1.Controls.Add(button2);
            panel1.Controls.Add(BtnForceClose);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 395);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(622, 38);
            panel1.TabIndex = 0;
            // 
            // button2
            // 
            button2.Location = new System.Drawing.Point(551, 7);
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(59, 23);
            button2.TabIndex = 1;
            button2.Text = "关闭";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new System.EventHandler(button2_Click);
            // 
            // BtnForceClose
            // 
            BtnForceClose.Location = new System.Drawing.Point(4, 7);
            BtnForceClose.Name = "BtnForceClose";
            BtnForceClose.Size = new System.Drawing.Size(157, 23);
            BtnForceClose.TabIndex = 0;
            BtnForceClose.Text = "强行关闭所有已打开文件";
            BtnForceClose.UseVisualStyleBackColor = true;
            BtnForceClose.Click += new System.EventHandler(button1_Click);
            // 
            // txtContent
            // 
            txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            txtContent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            txtContent.ForeColor = System.Drawing.Color.Red;
            txtContent.Location = new System.Drawing.Point(0, 0);
            txtContent.Multiline = true;
            txtContent.Name = "txtContent";
            txtContent.Size = new System.Drawing.Size(622, 395);
            txtContent.TabIndex = 1;
            // 
            // FrmNoticeClose
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(622, 433);
            Controls.Add(txtContent);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "FrmNoticeClose";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "提示";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
