using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IE.BLL;
using IE.Favorites;
using IE.Model;

namespace IE
{
    /// <summary>
    /// IE仿真的主窗口：地址栏、网页(网站目录中的文件)、工具栏、收藏夹、工具菜单。
    /// 打开的网页记入 BrowseHistory/BrowseItem@Url，收藏记入 Favorites/FavItem@UrlName、@UrlAddress。
    /// Mono 下 WebBrowser 无法显示网页(没有 Gecko)，网页区显示网页的文字，右侧列出网页中的链接
    /// </summary>
    class IEMainUI : Form
    {
        private static readonly string[] DefaultPages = { "index.html", "index.htm", "default.html", "default.htm" };
        /// <summary>
        /// Under Mono the page is shown as plain text with a link list instead of a WebBrowser.
        /// </summary>
        private static readonly bool CanRender = Type.GetType("Mono.Runtime") == null;

        private readonly string websiteFolder;
        private readonly IECommonBLL bll = new IECommonBLL();
        private readonly TextBox txtAddress = new TextBox { Dock = DockStyle.Fill };
        private readonly ToolStripMenuItem menuFavorites = new ToolStripMenuItem("收藏夹(&A)");
        private readonly TextBox txtPage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
        private readonly ListBox lstLinks = new ListBox { Dock = DockStyle.Right, Width = 220, DisplayMember = "Key" };
        private readonly WebBrowser browser;
        private Uri shownFile;

        public IEMainUI(string websiteFolder)
        {
            this.websiteFolder = websiteFolder;
            Text = "Internet Explorer";
            Width = 900;
            Height = 640;

            if (CanRender)
            {
                browser = new WebBrowser { Dock = DockStyle.Fill };
                browser.Navigating += Browser_Navigating;
                browser.DocumentTitleChanged += (s, e) => Text = browser.DocumentTitle + " - Internet Explorer";
                Controls.Add(browser);
            }
            else
            {
                Controls.Add(txtPage);
                Controls.Add(lstLinks);
                // Each item's Value is the absolute link address.
                lstLinks.DoubleClick += (s, e) => { if (lstLinks.SelectedItem != null) OpenPage(((KeyValuePair<string, string>)lstLinks.SelectedItem).Value); };
            }

            ToolStrip tools = new ToolStrip { Renderer = new CustomProfessionalRenderer() };
            tools.Items.Add("主页", null, (s, e) => OpenPage(HomePage()));
            // 地址栏: Mono 的 ToolStripTextBox 不显示文字，故用一行普通的 TextBox
            Panel addressBar = new Panel { Dock = DockStyle.Top, Height = 28, Padding = new Padding(2) };
            Button btnGo = new Button { Text = "转到", Dock = DockStyle.Right, Width = 60 };
            btnGo.Click += (s, e) => OpenPage(txtAddress.Text);
            // SuppressKeyPress keeps the Enter key from reaching the single-line box.
            txtAddress.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; OpenPage(txtAddress.Text); } };
            addressBar.Controls.Add(txtAddress);
            addressBar.Controls.Add(btnGo);
            addressBar.Controls.Add(new Label { Text = "地址(&D)", Dock = DockStyle.Left, AutoSize = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            Controls.Add(addressBar);
            Controls.Add(tools);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem menuFile = new ToolStripMenuItem("文件(&F)");
            menuFile.DropDownItems.Add("退出(&X)", null, (s, e) => Close());
            // Reloaded on every opening so newly stored favorites appear.
            menuFavorites.DropDownOpening += (s, e) => LoadFavorites();
            LoadFavorites();
            ToolStripMenuItem menuTools = new ToolStripMenuItem("工具(&T)");
            menuTools.DropDownItems.Add("删除浏览历史记录(&D)...", null, (s, e) => { using (DelBrowseHistoryUI dlg = new DelBrowseHistoryUI()) dlg.ShowDialog(this); });
            menuTools.DropDownItems.Add("Internet 选项(&O)", null, (s, e) => { using (InternetOptionsUI dlg = new InternetOptionsUI(CurrentUrl)) dlg.ShowDialog(this); });
            menu.Items.AddRange(new ToolStripItem[] { menuFile, menuFavorites, menuTools });
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The home page opens once the window is shown, not during construction.
            Shown += (s, e) => OpenPage(HomePage());
        }

        /// <summary>
        /// 当前网页的地址
        /// </summary>
        public string CurrentUrl { get; private set; } = "";

        /// <summary>
        /// Internet 选项中的主页；未设置时为网站目录的首页
        /// </summary>
        private string HomePage()
        {
            string home = SettingUI.LoadSetting("InternetOptionsGeneral", "HomePageUrl");
            if (!string.IsNullOrEmpty(home)) return home;
            return new Uri(Path.GetFullPath(websiteFolder) + Path.DirectorySeparatorChar).ToString();
        }

        /// <summary>
        /// 打开地址(没有协议时按 http)：http 地址对应网站目录下"主机名/路径"的文件，没有该文件时对应"路径"的文件；
        /// 目录取其中的首页。找到网页时记入历史记录
        /// </summary>
        public void OpenPage(string address)
        {
            Uri uri;
            if (!Uri.TryCreate(address.Trim(), UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + address.Trim(), UriKind.Absolute, out uri))
                return;
            address = uri.ToString();
            // The address bar shows the address even when no file is found.
            txtAddress.Text = CurrentUrl = address;

            string file = FindPageFile(uri);
            if (file == null)
            {
                ShowText("无法显示此页", "Internet Explorer 无法显示该网页：" + address);
                return;
            }
            // Only pages that are found are recorded. Each visit gets a new SID, so repeated
            // visits add separate nodes.
            CommonModel item = new CommonModel { Level2NodeName = "BrowseHistory", Level3NodeName = "BrowseItem", SID = Guid.NewGuid().ToString() };
            item.AddNodePropKv(new NodeKeyValue("Url", address));
            bll.AddOsSettingXml(item, item.GetAllPropKeyVal());

            if (browser != null)
            {
                // Stored before Navigate so Browser_Navigating lets this navigation through.
                shownFile = new Uri(file);
                browser.Navigate(shownFile);
                return;
            }
            string html = ReadPage(file);
            Match title = Regex.Match(html, "<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            ShowText(title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value).Trim() : Path.GetFileName(file), HtmlToText(html));
            foreach (Match m in Regex.Matches(html, "<a\\s[^>]*href\\s*=\\s*[\"']?([^\"'\\s>]+)[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Uri link;
                // Links are resolved against the http address, not the file path.
                if (Uri.TryCreate(uri, WebUtility.HtmlDecode(m.Groups[1].Value), out link))
                    lstLinks.Items.Add(new KeyValuePair<string, string>(HtmlToText(m.Groups[2].Value) + " (" + link + ")", link.ToString()));
            }
        }

        private string FindPageFile(Uri uri)
        {
            // Unescaped so "%20" finds a file name with a space.
            string path = Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/');
            string[] tries = uri.IsFile ? new[] { uri.LocalPath } : new[] { Path.Combine(websiteFolder, uri.Host, path), Path.Combine(websiteFolder, path) };
            foreach (string p in tries)
            {
                if (File.Exists(p)) return p;
                if (!Directory.Exists(p)) continue;
                foreach (string name in DefaultPages)
                    if (File.Exists(Path.Combine(p, name))) return Path.Combine(p, name);
            }
            return null;
        }

        private void ShowText(string title, string text)
        {
            Text = title + " - Internet Explorer";
            txtPage.Text = text;
            // Places the caret at the start so the text is not shown selected.
            txtPage.Select(0, 0);
            // Cleared on every display; OpenPage refills it after calling this.
            lstLinks.Items.Clear();
        }

        /// <summary>
        /// 读网页文件，编码取自网页中的 charset，默认 UTF-8
        /// </summary>
        private static string ReadPage(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            Encoding enc = Encoding.UTF8;
            // Decoded as ASCII only to find the charset name. An unknown name throws
            // ArgumentException and UTF-8 is kept.
            Match m = Regex.Match(Encoding.ASCII.GetString(bytes), "charset\\s*=\\s*[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            if (m.Success)
                try { enc = Encoding.GetEncoding(m.Groups[1].Value); } catch (ArgumentException) { }
            return enc.GetString(bytes);
        }

        private static string HtmlToText(string html)
        {
            // \1 closes the same tag that opened, so each head, script or style is removed with
            // its content.
            string s = Regex.Replace(html, "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // br tags and closing block tags become line breaks before the other tags are
            // stripped.
            s = Regex.Replace(s, "<br[^>]*>|</(p|div|tr|li|h\\d)>", "\n", RegexOptions.IgnoreCase);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]+>", ""));
            List<string> lines = new List<string>();
            foreach (string line in s.Split('\n'))
                if (line.Trim().Length > 0) lines.Add(Regex.Replace(line.Trim(), "\\s+", " "));
            return string.Join("\r\n", lines);
        }

        /// <summary>
        /// 网页中点击的链接也经 OpenPage 打开(记入历史记录)；网页文件中的相对链接换算为当前地址下的地址
        /// </summary>
        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The page this form asked for loads normally.
            if (e.Url == shownFile) return;
            e.Cancel = true;
            string address = e.Url.IsFile ? new Uri(new Uri(CurrentUrl), shownFile.MakeRelativeUri(e.Url)).ToString() : e.Url.ToString();
            // Deferred so the new Navigate does not start inside the Navigating event.
            BeginInvoke((Action)(() => OpenPage(address)));
        }

        private void LoadFavorites()
        {
            // The fixed items are added again after Clear, so they stay on top.
            menuFavorites.DropDownItems.Clear();
            menuFavorites.DropDownItems.Add("添加到收藏夹(&A)...", null, (s, e) => AddFavorite());
            menuFavorites.DropDownItems.Add(new ToolStripSeparator());
            foreach (CommonModel cm in bll.LoadAllXmlNodes(new CommonModel { Level2NodeName = "Favorites", Level3NodeName = "FavItem" }))
            {
                FavoriteWebUrl fav = new FavoriteWebUrl();
                foreach (NodeKeyValue nkv in cm.GetAllPropKeyVal())
                {
                    if (nkv.PropKey == "UrlName") fav.UrlName = nkv.PropVal;
                    if (nkv.PropKey == "UrlAddress") fav.UrlAddress = nkv.PropVal;
                }
                // fav is a new variable each pass, so each item opens its own address.
                menuFavorites.DropDownItems.Add(fav.UrlName, null, (s, e) => OpenPage(fav.UrlAddress));
            }
        }

        /// <summary>
        /// 添加收藏：当前网页，名称默认为网页标题
        /// </summary>
        public void AddFavorite()
        {
            // The default name is the window caption without the suffix, which ShowText and
            // DocumentTitleChanged add.
            string title = Text.Replace(" - Internet Explorer", "");
            using (AddFavoriteUI dlg = new AddFavoriteUI(title, CurrentUrl))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                CommonModel cm = new CommonModel { Level2NodeName = "Favorites", Level3NodeName = "FavItem", SID = dlg.Favorite.ID };
                cm.AddNodePropKv(new NodeKeyValue("UrlName", dlg.Favorite.UrlName));
                cm.AddNodePropKv(new NodeKeyValue("UrlAddress", dlg.Favorite.UrlAddress));
                bll.AddSettingXml(cm);
            }
            // Reloaded so the new favorite shows at once.
            LoadFavorites();
        }
    }
}
