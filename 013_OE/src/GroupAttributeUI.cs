using System;
using System.Drawing;
using System.Windows.Forms;
using OE.BLL;

namespace OE
{
    /// <summary>
    /// 组属性：新建联系人组，或给已有的组改名，保存后刷新通讯簿
    /// </summary>
    public class GroupAttributeUI : Form
    {
        private readonly string srcGroupName;
        private readonly ContactUI owner;
        private TextBox textBoxGroupName;
        private Button buttonOK;
        private Button buttonCancel;

        public GroupAttributeUI(ContactUI owner) : this(null, owner)
        {
        }

        /// <summary>
        /// A null groupName means a new group. Otherwise the dialog renames that group.
        /// </summary>
        public GroupAttributeUI(string groupName, ContactUI owner)
        {
            this.srcGroupName = groupName;
            this.owner = owner;
            InitializeComponent();
            if (groupName != null)
            {
                this.Text = groupName + " 属性";
                textBoxGroupName.Text = groupName;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            var name = textBoxGroupName.Text.Trim();
            var service = new OutlookService();
            if (srcGroupName == null)
                service.AddContactGroup(name);
            else
                service.ModifyContactGroupName(srcGroupName, name);
            // The tree is reloaded so an added or renamed group appears, and the content is
            // refreshed to match.
            owner.LoadTreeView();
            owner.UpdateContent();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            var label = new Label() { Text = "组名(&N):", AutoSize = true, Location = new Point(12, 15) };
            this.textBoxGroupName = new TextBox() { Name = "textBoxGroupName", Location = new Point(80, 12), Size = new Size(240, 21) };
            this.buttonOK = new Button() { Name = "buttonOK", Text = "确定", Location = new Point(164, 45), Size = new Size(75, 23) };
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel = new Button() { Name = "buttonCancel", Text = "取消", Location = new Point(245, 45), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            this.Controls.Add(label);
            this.Controls.Add(this.textBoxGroupName);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(334, 80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "GroupAttributeUI";
            this.Text = "新建组";
        }
    }
}
