using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OE.BLL;
using OE.Common;
using OE.Model;

namespace OE
{
    /// <summary>
    /// 写邮件（新邮件、答复、转发）：发送时附件复制到 OEAttach\文件名.attach，邮件存入“已发送邮件”
    /// </summary>
    public class EmailUI : Form
    {
        private readonly MainUI owner;
        // Attachment name -> file to copy into OEAttach; null for one already there (forwarded).
        private readonly Dictionary<string, string> attachFiles = new Dictionary<string, string>();
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonSend;
        private ToolStripButton toolStripButtonAttach;
        private TextBox textBoxFrom;
        private TextBox textBoxTo;
        private TextBox textBoxCc;
        private TextBox textBoxSubject;
        private TextBox textBoxAttach;
        private TextBox textBoxContent;

        /// <summary>
        /// When mail is null, this opens a blank message. Otherwise, as for a reply or forward, the
        /// fields are prefilled. Named attachments get a null path, so Send treats them as already
        /// stored and does not copy them.
        /// </summary>
        public EmailUI(MainUI owner, Email mail)
        {
            this.owner = owner;
            InitializeComponent();
            if (mail != null)
            {
                this.Text = string.IsNullOrEmpty(mail.Subject) ? this.Text : mail.Subject;
                textBoxFrom.Text = mail.From;
                textBoxTo.Text = mail.To;
                textBoxCc.Text = mail.Cc;
                textBoxSubject.Text = mail.Subject;
                textBoxContent.Text = mail.Content;
                // The list is ';'-separated with empty entries dropped, so "a.txt;;b.txt" gives
                // two names. Duplicate names collapse to one key.
                foreach (var name in (mail.Attach ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    attachFiles[name] = null;
                }
                textBoxAttach.Text = string.Join(";", attachFiles.Keys);
            }
        }

        private void toolStripButtonAttach_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = "插入附件";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Attachments are keyed by file name only. Picking a second file with the same
                    // name replaces the first, even from another folder.
                    attachFiles[Path.GetFileName(dlg.FileName)] = dlg.FileName;
                    textBoxAttach.Text = string.Join(";", attachFiles.Keys);
                }
            }
        }

        private void toolStripButtonSend_Click(object sender, EventArgs e)
        {
            // Files are copied before the mail is saved, so an exception from File.Copy leaves no
            // mail record behind.
            foreach (var attach in attachFiles)
            {
                if (attach.Value != null)
                {
                    Directory.CreateDirectory(InitInfo.OEAttachFullPath);
                    // The target is OEAttach\name + OEAttachExt. Overwrite is on, so a later file
                    // with the same name replaces the stored copy.
                    File.Copy(attach.Value, Path.Combine(InitInfo.OEAttachFullPath, attach.Key + InitInfo.OEAttachExt), true);
                }
            }
            var email = new Email()
            {
                From = textBoxFrom.Text.Trim(),
                To = textBoxTo.Text.Trim(),
                Cc = textBoxCc.Text.Trim(),
                Subject = textBoxSubject.Text,
                Attach = string.Join(";", attachFiles.Keys),
                Flag = "",
                ReadState = EmailReadState.Readed,
                Time = DateTime.Now,
                Content = textBoxContent.Text,
            };
            // Saves to the Sent Items box, then refreshes the main list before closing.
            new OutlookService().AddEamil(InitInfo.SendboxsName, email);
            owner.LoadListView();
            this.Close();
        }

        private TextBox AddRow(Panel panel, string label, int row)
        {
            panel.Controls.Add(new Label() { Text = label, AutoSize = true, Location = new Point(8, 9 + row * 26) });
            var txt = new TextBox() { Location = new Point(80, 6 + row * 26), Size = new Size(510, 21), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            panel.Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip() { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
            this.toolStripButtonSend = new ToolStripButton() { Name = "toolStripButtonSend", Text = "发送" };
            this.toolStripButtonSend.Click += new EventHandler(this.toolStripButtonSend_Click);
            this.toolStripButtonAttach = new ToolStripButton() { Name = "toolStripButtonAttach", Text = "附件" };
            this.toolStripButtonAttach.Click += new EventHandler(this.toolStripButtonAttach_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripButtonSend, this.toolStripButtonAttach });
            var panelHead = new Panel() { Dock = DockStyle.Top, Width = 600, Height = 136 };
            this.textBoxFrom = AddRow(panelHead, "发件人:", 0);
            this.textBoxFrom.Name = "textBoxFrom";
            this.textBoxTo = AddRow(panelHead, "收件人:", 1);
            this.textBoxTo.Name = "textBoxTo";
            this.textBoxCc = AddRow(panelHead, "抄送:", 2);
            this.textBoxCc.Name = "textBoxCc";
            this.textBoxSubject = AddRow(panelHead, "主题:", 3);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxAttach = AddRow(panelHead, "附件:", 4);
            this.textBoxAttach.Name = "textBoxAttach";
            this.textBoxAttach.ReadOnly = true;
            this.textBoxContent = new TextBox() { Name = "textBoxContent", Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Dock = DockStyle.Fill };
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(panelHead);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new Size(600, 420);
            this.Name = "EmailUI";
            this.Text = "新邮件";
        }
    }
}
