using System;
using System.Drawing;
using System.Windows.Forms;
using OE.BLL;
using OE.Common;
using OE.Model;

namespace OE
{
    /// <summary>
    /// 联系人属性：新建联系人（放入给定的组）或修改按 SID 找到的联系人，保存后刷新通讯簿
    /// </summary>
    public class ContactAttributeUI : Form
    {
        private readonly string groupName;
        private readonly string sid;
        private readonly ContactUI owner;
        private TextBox textBoxName;
        private TextBox textBoxEmail;
        private TextBox textBoxPhone;
        private TextBox textBoxMobile;
        private TextBox textBoxFax;
        private TextBox textBoxCompany;
        private TextBox textBoxPostcode;
        private Button buttonOK;
        private Button buttonCancel;

        public ContactAttributeUI(string group, ContactUI owner) : this(group, null, owner)
        {
        }

        /// <summary>
        /// When sid is null, this is a new contact placed in the group. Otherwise the contact with
        /// that SID fills the fields. If no contact has that SID, the form keeps its new-contact
        /// title and empty fields.
        /// </summary>
        public ContactAttributeUI(string group, string sid, ContactUI owner)
        {
            this.groupName = group;
            this.sid = sid;
            this.owner = owner;
            InitializeComponent();
            if (sid != null)
            {
                var contact = new OutlookService().GetContact().Find(o => o.SID == sid);
                if (contact != null)
                {
                    this.Text = contact.Name + " 属性";
                    textBoxName.Text = contact.Name;
                    textBoxEmail.Text = contact.Email;
                    textBoxPhone.Text = contact.Phone;
                    textBoxMobile.Text = contact.Mobile;
                    textBoxFax.Text = contact.Fax;
                    textBoxCompany.Text = contact.Company;
                    textBoxPostcode.Text = contact.Postcode;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The DAL replaces a contact by its e-mail, so one without an address would replace every other
            // contact that has none.
            if (textBoxEmail.Text.Trim() == "")
            {
                MessageBox.Show("请输入电子邮件地址。", "Outlook Express", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A new contact gets a fresh GUID, while an edited contact keeps its SID. The text of
            // every field is trimmed before saving.
            var contact = new Contact()
            {
                SID = sid ?? InitInfo.GetGUID(),
                Name = textBoxName.Text.Trim(),
                Email = textBoxEmail.Text.Trim(),
                Phone = textBoxPhone.Text.Trim(),
                Mobile = textBoxMobile.Text.Trim(),
                Fax = textBoxFax.Text.Trim(),
                Company = textBoxCompany.Text.Trim(),
                Postcode = textBoxPostcode.Text.Trim(),
            };
            new OutlookService().AddContact(groupName, contact);
            // Refreshes the owner's address book before closing so the change shows at once.
            owner.UpdateContent();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private TextBox AddRow(string label, int row)
        {
            var lbl = new Label() { Text = label, AutoSize = true, Location = new Point(12, 15 + row * 30) };
            // Rows are 30 px apart, with the box 3 px above its label. For example, row 2 puts the
            // label at y=75 and the box at y=72.
            var txt = new TextBox() { Location = new Point(100, 12 + row * 30), Size = new Size(220, 21) };
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.textBoxName = AddRow("姓名(&N):", 0);
            this.textBoxName.Name = "textBoxName";
            this.textBoxEmail = AddRow("电子邮件(&M):", 1);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxPhone = AddRow("业务电话(&B):", 2);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxMobile = AddRow("住宅电话(&H):", 3);
            this.textBoxMobile.Name = "textBoxMobile";
            this.textBoxFax = AddRow("传真(&F):", 4);
            this.textBoxFax.Name = "textBoxFax";
            this.textBoxCompany = AddRow("公司(&C):", 5);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxPostcode = AddRow("邮政编码(&P):", 6);
            this.textBoxPostcode.Name = "textBoxPostcode";
            this.buttonOK = new Button() { Name = "buttonOK", Text = "确定", Location = new Point(164, 225), Size = new Size(75, 23) };
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel = new Button() { Name = "buttonCancel", Text = "取消", Location = new Point(245, 225), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(334, 260);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "ContactAttributeUI";
            this.Text = "新建联系人";
        }
    }
}
