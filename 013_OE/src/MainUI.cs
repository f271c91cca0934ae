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
    /// 主窗口：左边邮箱（InitInfo.DicBoxs），右上邮件列表，右下阅读窗格；
    /// 创建邮件、答复、转发、删除、发送/接收、通讯簿、清空“已删除邮件”
    /// </summary>
    public class MainUI : Form
    {
        private readonly OutlookService service = new OutlookService();
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonNew;
        private ToolStripButton toolStripButtonReply;
        private ToolStripButton toolStripButtonForward;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripButton toolStripButtonReceive;
        private ToolStripButton toolStripButtonContact;
        private ToolStripButton toolStripButtonClearDeleteBoxs;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TreeView treeView1;
        private ListView listView1;
        private Label labelHead;
        private ListBox listBoxAttach;
        private TextBox textBoxContent;

        public MainUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前选中的邮箱节点名（Inboxs、Sendboxs…），选中根节点时为 null
        /// </summary>
        private string CurrentBox
        {
            // Only mailbox nodes carry a Tag. The root node has none, so selecting it gives null
            // and an empty list.
            get { return treeView1.SelectedNode == null ? null : treeView1.SelectedNode.Tag as string; }
        }

        #region 加载
        /// <summary>
        /// Each mailbox node's Tag is its DicBoxs key and its text is the display name.
        /// </summary>
        private void MainUI_Load(object sender, EventArgs e)
        {
            var root = new TreeNode("本地文件夹");
            foreach (var box in InitInfo.DicBoxs)
            {
                root.Nodes.Add(new TreeNode(box.Value) { Tag = box.Key });
            }
            treeView1.Nodes.Add(root);
            treeView1.ExpandAll();
            // Passes the Inbox display name, the text its node got above. Selecting it fires
            // AfterSelect, which loads the list.
            treeView1.SelectedNode = CommonHelper.FindNode(root, InitInfo.DicBoxs[InitInfo.InboxsName]);
        }

        public void LoadListView()
        {
            // Clears the reading pane first, since the old selection disappears with the items.
            ShowMail(null);
            listView1.Items.Clear();
            var list = new List<Email>();
            // Mail in the inbox counts as received only after Send/Receive (Outlook@Receive="1").
            if (CurrentBox != null && (CurrentBox != InitInfo.InboxsName || service.GetOutlookState() == OutlookState.Action))
            {
                list = service.GetMailList(CurrentBox);
            }
            foreach (var mail in list)
            {
                // Tag holds the SID that SelectedSIDs and GetMail use.
                var item = new ListViewItemExtend() { Text = mail.From, Tag = mail.SID };
                item.SubItems.Add(mail.To);
                item.SubItems.Add(mail.Subject);
                item.SubItems.Add(InitInfo.GetTimeString(mail.Time));
                item.SubItems.Add(mail.ReadState == EmailReadState.Readed ? InitInfo.ReadStateFlag : "");
                listView1.Items.Add(item);
            }
            // An empty box shows a placeholder row marked IsTemp. SelectedSIDs skips it, so it
            // cannot be read, deleted, replied to or forwarded.
            if (list.Count == 0)
            {
                listView1.Items.Add(new ListViewItemExtend() { Text = "此视图中没有要显示的项目。", IsTemp = true });
            }
        }

        private void ShowMail(Email mail)
        {
            labelHead.Text = mail == null ? "" : "发件人: " + mail.From + "\r\n收件人: " + mail.To + "\r\n抄送: " + mail.Cc + "\r\n主题: " + mail.Subject;
            listBoxAttach.Items.Clear();
            if (mail != null)
                listBoxAttach.Items.AddRange(mail.Attach.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            textBoxContent.Text = mail == null ? "" : mail.Content;
        }

        /// <summary>
        /// Returns the SIDs of the selected rows without the placeholder. The list is empty when
        /// nothing real is selected.
        /// </summary>
        private List<string> SelectedSIDs()
        {
            var list = new List<string>();
            foreach (ListViewItemExtend item in listView1.SelectedItems)
            {
                if (!item.IsTemp)
                    list.Add((string)item.Tag);
            }
            return list;
        }

        private Email SelectedMail()
        {
            var sids = SelectedSIDs();
            // The reading pane, reply and forward act only when exactly one mail is selected. With
            // none or several, this returns null.
            return sids.Count == 1 ? service.GetMail(CurrentBox, sids[0]) : null;
        }
        #endregion

        #region 树、列表操作
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadListView();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var mail = SelectedMail();
            ShowMail(mail);
            // Marks an unread mail read in storage and updates the 已读 column (index 4) of that row
            // in place. Reloading the list instead would clear the selection.
            if (mail != null && mail.ReadState == EmailReadState.UnRead)
            {
                service.SetEmailReadState(CurrentBox, mail.SID, EmailReadState.Readed);
                listView1.SelectedItems[0].SubItems[4].Text = InitInfo.ReadStateFlag;
            }
        }

        /// <summary>
        /// Saves a copy of the stored attachment named by the selected item. Copy errors are shown
        /// in a message box instead of being thrown.
        /// </summary>
        private void listBoxAttach_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxAttach.SelectedItem == null)
                return;
            var name = listBoxAttach.SelectedItem.ToString();
            using (var dlg = new SaveFileDialog())
            {
                dlg.Title = "附件另存为";
                dlg.FileName = name;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        File.Copy(CommonHelper.GetAttachPath(name), dlg.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Outlook Express", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion

        #region 写邮件、答复、转发
        private void toolStripButtonNew_Click(object sender, EventArgs e)
        {
            new EmailUI(this, null).Show(this);
        }

        /// <summary>
        /// Builds the block appended to replies and forwards: the original header followed by its
        /// body.
        /// </summary>
        private string GetQuote(Email mail)
        {
            return "\r\n\r\n----- 原始邮件 -----\r\n发件人: " + mail.From + "\r\n收件人: " + mail.To + "\r\n发送时间: " + InitInfo.GetTimeString(mail.Time)
                + "\r\n主题: " + mail.Subject + "\r\n\r\n" + mail.Content;
        }

        private void toolStripButtonReply_Click(object sender, EventArgs e)
        {
            var mail = SelectedMail();
            if (mail == null)
                return;
            // A reply swaps From and To. Cc and attachments are not carried over.
            var reply = new Email() { From = mail.To, To = mail.From, Subject = "Re: " + mail.Subject, Content = GetQuote(mail) };
            new EmailUI(this, reply).Show(this);
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            var mail = SelectedMail();
            if (mail == null)
                return;
            // A forward takes From from the original To, leaves To empty and keeps the attachment
            // names. EmailUI treats those names as already stored.
            var forward = new Email() { From = mail.To, Subject = "Fw: " + mail.Subject, Attach = mail.Attach, Content = GetQuote(mail) };
            new EmailUI(this, forward).Show(this);
        }
        #endregion

        #region 删除、清空
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            var sids = SelectedSIDs();
            if (sids.Count == 0)
                return;
            // Deleting from Deleted Items is for good; elsewhere the mail moves to Deleted Items.
            if (CurrentBox == InitInfo.DeleteboxsName)
            {
                if (MessageBox.Show("确定要永久删除所选邮件？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;
                service.DeleteboxsEamil(sids);
            }
            else
            {
                service.MoveEmail(CurrentBox, InitInfo.DeleteboxsName, sids);
            }
            // Reloads so the removed mail leaves the list.
            LoadListView();
        }

        private void toolStripButtonClearDeleteBoxs_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要永久删除“已删除邮件”文件夹中的全部邮件？", "Outlook Express", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            service.ClearDeleteboxsEamil();
            LoadListView();
        }
        #endregion

        #region 发送/接收、通讯簿
        private void toolStripButtonReceive_Click(object sender, EventArgs e)
        {
            // After this state change the Inbox lists its mail, as checked in LoadListView.
            service.SetOutlookStateReceive();
            LoadListView();
        }

        private void toolStripButtonContact_Click(object sender, EventArgs e)
        {
            var contact = new ContactUI();
            contact.StartPosition = FormStartPosition.CenterScreen;
            contact.ShowDialog(this);
        }
        #endregion

        private void InitializeComponent()
        {
            this.toolStrip1 = new ToolStrip() { Name = "toolStrip1", GripStyle = ToolStripGripStyle.Hidden };
            this.toolStripButtonNew = new ToolStripButton() { Name = "toolStripButtonNew", Text = "创建邮件" };
            this.toolStripButtonNew.Click += new EventHandler(this.toolStripButtonNew_Click);
            this.toolStripButtonReply = new ToolStripButton() { Name = "toolStripButtonReply", Text = "答复" };
            this.toolStripButtonReply.Click += new EventHandler(this.toolStripButtonReply_Click);
            this.toolStripButtonForward = new ToolStripButton() { Name = "toolStripButtonForward", Text = "转发" };
            this.toolStripButtonForward.Click += new EventHandler(this.toolStripButtonForward_Click);
            this.toolStripButtonDelete = new ToolStripButton() { Name = "toolStripButtonDelete", Text = "删除" };
            this.toolStripButtonDelete.Click += new EventHandler(this.toolStripButtonDelete_Click);
            this.toolStripButtonReceive = new ToolStripButton() { Name = "toolStripButtonReceive", Text = "发送/接收" };
            this.toolStripButtonReceive.Click += new EventHandler(this.toolStripButtonReceive_Click);
            this.toolStripButtonContact = new ToolStripButton() { Name = "toolStripButtonContact", Text = "地址" };
            this.toolStripButtonContact.Click += new EventHandler(this.toolStripButtonContact_Click);
            this.toolStripButtonClearDeleteBoxs = new ToolStripButton() { Name = "toolStripButtonClearDeleteBoxs", Text = "清空已删除邮件" };
            this.toolStripButtonClearDeleteBoxs.Click += new EventHandler(this.toolStripButtonClearDeleteBoxs_Click);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonNew, this.toolStripButtonReply, this.toolStripButtonForward, this.toolStripButtonDelete,
                new ToolStripSeparator(), this.toolStripButtonReceive, this.toolStripButtonContact, new ToolStripSeparator(),
                this.toolStripButtonClearDeleteBoxs });

            this.treeView1 = new TreeView() { Name = "treeView1", Dock = DockStyle.Fill, HideSelection = false };
            this.treeView1.AfterSelect += new TreeViewEventHandler(this.treeView1_AfterSelect);

            this.listView1 = new ListView() { Name = "listView1", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            this.listView1.Columns.Add("发件人", 150);
            this.listView1.Columns.Add("收件人", 150);
            this.listView1.Columns.Add("主题", 200);
            this.listView1.Columns.Add("时间", 130);
            this.listView1.Columns.Add("已读", 40);
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);

            this.labelHead = new Label() { Name = "labelHead", Dock = DockStyle.Top, Height = 64 };
            this.listBoxAttach = new ListBox() { Name = "listBoxAttach", Dock = DockStyle.Top, Height = 36 };
            this.listBoxAttach.DoubleClick += new EventHandler(this.listBoxAttach_DoubleClick);
            this.textBoxContent = new TextBox() { Name = "textBoxContent", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };

            this.splitContainer2 = new SplitContainer() { Name = "splitContainer2", Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel2.Controls.Add(this.textBoxContent);
            this.splitContainer2.Panel2.Controls.Add(this.listBoxAttach);
            this.splitContainer2.Panel2.Controls.Add(this.labelHead);

            this.splitContainer1 = new SplitContainer() { Name = "splitContainer1", Dock = DockStyle.Fill };
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);

            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.ClientSize = new Size(900, 600);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer2.SplitterDistance = 260;
            this.Name = "MainUI";
            this.Text = "Outlook Express";
            this.Load += new EventHandler(this.MainUI_Load);
        }
    }
}
