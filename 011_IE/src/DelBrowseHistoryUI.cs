using System.Windows.Forms;

namespace IE
{
    /// <summary>
    /// 删除浏览历史记录：所选的删除项写入 DelBrowseHistoryOper 节点
    /// </summary>
    class DelBrowseHistoryUI : SettingUI
    {
        public DelBrowseHistoryUI() : base("删除浏览历史记录", 360, 180, "删除(D)")
        {
            TableLayoutPanel table = NewTable();
            AddRow(table, "", Bind("DelBrowseHistoryOper", "CookieAndWebSiteData", new CheckBox { Text = "Cookie 和网站数据", AutoSize = true, Checked = true }));
            AddRow(table, "", Bind("DelBrowseHistoryOper", "HistoryRecord", new CheckBox { Text = "历史记录", AutoSize = true, Checked = true }));
            AddRow(table, "", Bind("DelBrowseHistoryOper", "DownloadHistory", new CheckBox { Text = "下载历史记录", AutoSize = true }));
            AddRow(table, "", Bind("DelBrowseHistoryOper", "FormData", new CheckBox { Text = "表单数据", AutoSize = true }));
            Controls.Add(table);
            table.BringToFront();
            // Loaded after every Bind call so saved choices override the Checked defaults. The
            // first two boxes default to checked.
            LoadSettings();
        }
    }
}
