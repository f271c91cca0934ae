using System.Windows.Forms;

namespace IE
{
    /// <summary>
    /// Internet 选项：常规(主页、退出时删除浏览历史记录)、浏览历史记录设置、选项卡、安全(各区域的安全级别)。
    /// 确定时写入 InternetOptionsGeneral、BrowseHistoryRecSetting、InternetTab、InternetOptionsSecurity 节点
    /// </summary>
    class InternetOptionsUI : SettingUI
    {
        public InternetOptionsUI(string currentUrl) : base("Internet 选项", 520, 330)
        {
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };

            TableLayoutPanel general = NewTable();
            TextBox txtHomePage = AddRow(general, "主页:", Bind("InternetOptionsGeneral", "HomePageUrl", new TextBox { Width = 360 }));
            Button btnCurrent = AddRow(general, "", new Button { Text = "使用当前页", AutoSize = true });
            // Not bound; it only copies the current address into the home page box.
            btnCurrent.Click += (s, e) => txtHomePage.Text = currentUrl;
            AddRow(general, "浏览历史记录:", Bind("InternetOptionsGeneral", "IsDelViewHistoryWhenQuit", new CheckBox { Text = "退出时删除浏览历史记录", AutoSize = true }));
            AddPage(tabs, "常规", general);

            TableLayoutPanel history = NewTable();
            AddRow(history, "检查存储的页面的较新版本:", Bind("BrowseHistoryRecSetting", "CheckPageNewVerIndex",
                NewCombo(2, "每次访问网页时", "每次启动 Internet Explorer 时", "自动", "从不")));
            // A stored value outside 8–1024 is ignored on load and 250 is kept.
            AddRow(history, "要使用的磁盘空间(MB):", Bind("BrowseHistoryRecSetting", "UseDiskSpace", new NumericUpDown { Minimum = 8, Maximum = 1024, Value = 250 }));
            AddRow(history, "网页保存在历史记录中的天数:", Bind("BrowseHistoryRecSetting", "SaveWebDays", new NumericUpDown { Minimum = 0, Maximum = 999, Value = 20 }));
            AddRow(history, "", Bind("BrowseHistoryRecSetting", "chbAllUseCacheAndDb", new CheckBox { Text = "允许使用网站缓存和数据库", AutoSize = true, Checked = true }));
            AddPage(tabs, "浏览历史记录设置", history);

            TableLayoutPanel tab = NewTable();
            AddRow(tab, "打开新选项卡后，打开:", Bind("InternetTab", "NewOptionPage", NewCombo(1, "空白页", "新选项卡页", "您的第一个主页")));
            AddRow(tab, "遇到弹出窗口时:", Bind("InternetTab", "PopWindow",
                NewCombo(0, "由 Internet Explorer 决定如何打开弹出窗口", "始终在新窗口中打开弹出窗口", "始终在新选项卡中打开弹出窗口")));
            AddRow(tab, "打开来自其他程序的链接:", Bind("InternetTab", "OpenTheLinkPos", NewCombo(1, "新窗口", "当前窗口中的新选项卡", "当前的选项卡或窗口")));
            AddPage(tabs, "选项卡", tab);

            TableLayoutPanel security = NewTable();
            // Explains the 0–4 scale that NewLevel's range uses.
            AddRow(security, "安全级别:", new Label { Text = "0 低, 1 中低, 2 中, 3 中高, 4 高", AutoSize = true });
            AddRow(security, "Internet:", Bind("InternetOptionsSecurity", "TrackBarInternetLvl", NewLevel(3)));
            AddRow(security, "本地 Intranet:", Bind("InternetOptionsSecurity", "TrackBarIntranetLvl", NewLevel(1)));
            AddRow(security, "受信任的站点:", Bind("InternetOptionsSecurity", "TrackBarTrustedLvl", NewLevel(2)));
            AddRow(security, "受限制的站点:", Bind("InternetOptionsSecurity", "TrackBarRestrictedLvl", NewLevel(4)));
            AddPage(tabs, "安全", security);

            Controls.Add(tabs);
            tabs.BringToFront();
            // Must follow every Bind call, or those controls keep their defaults.
            LoadSettings();
        }

        private static void AddPage(TabControl tabs, string title, Control content)
        {
            TabPage page = new TabPage(title);
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }

        private static TrackBar NewLevel(int level)
        {
            // Minimum and Maximum are set before Value, so level must lie in 0–4 or the setter
            // throws.
            return new TrackBar { Minimum = 0, Maximum = 4, Value = level, Width = 300 };
        }
    }
}
