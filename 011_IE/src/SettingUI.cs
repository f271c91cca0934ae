using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IE.BLL;
using IE.Model;

namespace IE
{
    /// <summary>
    /// 设置对话框的基类：确定/取消按钮、"标签+控件"的行，以及控件与 IEFile.data 中
    /// InternetOptions 下某节点某属性的绑定(复选框存 true/false，下拉框存序号，滑块和数值框存数值)
    /// </summary>
    class SettingUI : Form
    {
        private const string OptionsNodeName = "InternetOptions";

        /// <summary>
        /// Node name, attribute name and control, in Bind order.
        /// </summary>
        private readonly List<Tuple<string, string, Control>> binds = new List<Tuple<string, string, Control>>();
        private readonly IECommonBLL bll = new IECommonBLL();

        protected SettingUI(string title, int width, int height, string okText = "确定")
        {
            Text = title;
            ClientSize = new Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Button btnOk = new Button { Text = okText, DialogResult = DialogResult.OK };
            // Runs on OK before the form closes with DialogResult.OK. Cancel never saves.
            btnOk.Click += (s, e) => Accept();
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            // The buttons come last in the tab order, so the first setting has the focus.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, TabIndex = 100 };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            btnOk.TabIndex = 0;
            btnCancel.TabIndex = 1;
            Controls.Add(buttons);
            // Enter presses OK and Esc presses Cancel.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 确定：保存绑定的设置
        /// </summary>
        protected virtual void Accept()
        {
            SaveSettings();
        }

        protected static TableLayoutPanel NewTable()
        {
            // Two columns: AddRow adds a label and a control in turn, so each pair fills one row.
            return new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(8) };
        }

        protected static T AddRow<T>(TableLayoutPanel table, string label, T c) where T : Control
        {
            // An empty label still takes the first cell, keeping the control in the second column.
            table.Controls.Add(new Label { Text = label, AutoSize = true });
            table.Controls.Add(c);
            return c;
        }

        protected static ComboBox NewCombo(int selected, params string[] items)
        {
            ComboBox cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 300 };
            cbo.Items.AddRange(items);
            // selected must be below the item count, or the setter throws.
            cbo.SelectedIndex = selected;
            return cbo;
        }

        protected T Bind<T>(string nodeName, string attrName, T c) where T : Control
        {
            // Only records the binding. LoadSettings and SaveSettings act on everything bound by
            // then.
            binds.Add(Tuple.Create(nodeName, attrName, (Control)c));
            return c;
        }

        /// <summary>
        /// 从 IEFile.data 读入已保存的值；没有保存过的节点保持控件的默认值
        /// </summary>
        protected void LoadSettings()
        {
            foreach (var b in binds)
            {
                string val = LoadSetting(b.Item1, b.Item2);
                // Only a missing value leaves the default. An empty string still clears the text
                // or unchecks the box.
                if (val != null) SetValue(b.Item3, val);
            }
        }

        /// <summary>
        /// IEFile.data 中某节点某属性的值，没有时为 null。DAO 增加节点时把空值写成 "-"，这里读回为 ""
        /// </summary>
        public static string LoadSetting(string nodeName, string attrName)
        {
            // Looked up by node name alone, so the same name in two sections would clash.
            CommonModel cm = new IECommonBLL().LoadXmlNode(new CommonModel { Level3NodeName = nodeName });
            if (cm != null)
                foreach (NodeKeyValue nkv in cm.GetAllPropKeyVal())
                    if (nkv.PropKey == attrName) return nkv.PropVal == "-" ? "" : nkv.PropVal;
            return null;
        }

        /// <summary>
        /// 每个节点一次 UpdateSettingXml(不存在则增加，存在则更新)
        /// </summary>
        protected void SaveSettings()
        {
            Dictionary<string, CommonModel> nodes = new Dictionary<string, CommonModel>();
            foreach (var b in binds)
            {
                if (!nodes.ContainsKey(b.Item1))
                    nodes[b.Item1] = new CommonModel { Level2NodeName = OptionsNodeName, Level3NodeName = b.Item1 };
                nodes[b.Item1].AddNodePropKv(new NodeKeyValue(b.Item2, GetValue(b.Item3)));
            }
            foreach (CommonModel cm in nodes.Values)
                bll.UpdateSettingXml(cm);
        }

        private static string GetValue(Control c)
        {
            if (c is CheckBox chk) return chk.Checked ? "true" : "false";
            // No selection gives "-1", which SetValue ignores on load.
            if (c is ComboBox cbo) return cbo.SelectedIndex.ToString();
            if (c is TrackBar bar) return bar.Value.ToString();
            if (c is NumericUpDown num) return num.Value.ToString();
            return c.Text;
        }

        private static void SetValue(Control c, string val)
        {
            int n;
            bool isNum = int.TryParse(val, out n);
            // Any value other than "true" unchecks the box.
            if (c is CheckBox chk) chk.Checked = val == "true";
            else if (c is ComboBox cbo) { if (isNum && n >= 0 && n < cbo.Items.Count) cbo.SelectedIndex = n; }
            else if (c is TrackBar bar) { if (isNum && n >= bar.Minimum && n <= bar.Maximum) bar.Value = n; }
            else if (c is NumericUpDown num) { if (isNum && n >= num.Minimum && n <= num.Maximum) num.Value = n; }
            else c.Text = val;
        }
    }
}
