using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using IE;
using IE.BLL;
using IE.Model;
using IE.Utils;
using Xunit;
using NodeKeyValue = BrabeRix.ParseParam.NodeKeyValue;

namespace Enterprise.Tests.Ie
{
    // One class: the IE code keeps the data file path in a static field (Os/BOPingTests sets it too).
    [Collection("Simulator data files")]
    public class IeTests : IDisposable
    {
        /// <summary>
        /// Set by NewFolder and deleted in Dispose, so every test must call NewFolder first.
        /// </summary>
        private string dir;

        private string NewFolder()
        {
            dir = Path.Combine(Path.GetTempPath(), "ie-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Redirects the static data file path into this test's folder.
            IEConst.IESimultFullPathFile = Path.Combine(dir, IEConst.IESimultFileName);
            return dir;
        }

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// keyVals are key, value pairs, so an odd count would read past the end.
        /// </summary>
        private static CommonModel Node(string level3, string sid, params string[] keyVals)
        {
            CommonModel cm = new CommonModel { Level2NodeName = "L2", Level3NodeName = level3, SID = sid };
            for (int i = 0; i < keyVals.Length; i += 2)
                cm.AddNodePropKv(new NodeKeyValue(keyVals[i], keyVals[i + 1]));
            return cm;
        }

        /// <summary>
        /// Reloads the file on every call so each check sees what was last written.
        /// </summary>
        private static XElement Root() => XElement.Load(IEConst.IESimultFullPathFile);

        [Fact]
        public void SettingIsAddedUpdatedAndItemsDeletedThroughTheFile()
        {
            NewFolder();
            IECommonBLL bll = new IECommonBLL();
            // First write adds the node (an empty value is written as "-"), the second updates it.
            Assert.Equal(1, bll.UpdateSettingXml(Node("Opt", null, "Home", "a", "Quit", "")));
            Assert.Equal("-", (string)Root().Descendants("Opt").Single().Attribute("Quit"));
            Assert.Equal(1, bll.UpdateSettingXml(Node("Opt", null, "Home", "b", "Quit", "")));
            XElement opt = Root().Element("L2").Elements("Opt").Single();
            // After the update, Quit holds "" rather than "-". Only the first add wrote "-".
            Assert.Equal(new[] { "1", "DefaultName", "b", "" }, opt.Attributes().Select(a => a.Value));

            // A history item whose Url is already there (spaces and case aside) is not added again.
            Assert.Equal(1, bll.AddOsSettingXml(Node("Item", "s1", "Url", "http://a.cn/"), new[] { new NodeKeyValue("Url", "http://a.cn/") }.ToList()));
            Assert.Equal(0, bll.AddOsSettingXml(Node("Item", "s2", "Url", "HTTP://A.CN/"), new[] { new NodeKeyValue("Url", "HTTP://A.CN/") }.ToList()));
            Assert.Equal(1, bll.AddSettingXml(Node("Item", "s3", "Url", "http://b.cn/")));

            // SIDs compare with case, so "S1" deletes nothing.
            Assert.Equal(0, bll.DeleteModelNodeBySID(Node("Item", "S1")));
            Assert.Equal(1, bll.DeleteModelNodeBySID(Node("Item", "s1")));
            // s2 was never added, so only s3 remains.
            Assert.Equal(new[] { "s3" }, bll.LoadAllXmlNodes(Node("Item", null)).Select(c => c.SID));
        }

        [Fact]
        public void MainWindowOpensTheHomePageAndOptionsKeepIt()
        {
            string dir = NewFolder();
            Directory.CreateDirectory(Path.Combine(dir, "www.t.cn", "sub"));
            // The title's "&amp;" must appear decoded in the window caption.
            File.WriteAllText(Path.Combine(dir, "www.t.cn", "index.htm"), "<html><head><title>T &amp; Home</title></head><body><a href='sub/'>Sub</a></body></html>");
            File.WriteAllText(Path.Combine(dir, "www.t.cn", "sub", "default.html"), "<p>sub page</p>");
            new IECommonBLL().UpdateSettingXml(Node("InternetOptionsGeneral", null, "HomePageUrl", "www.t.cn"));

            using (IEMainUI main = new IEMainUI(dir))
            {
                main.Show();
                Application.DoEvents();
                Assert.Equal("T & Home - Internet Explorer", main.Text);
                ListBox links = main.Controls.OfType<ListBox>().Single();
                // The only link on the page is "Sub".
                links.SelectedIndex = 0;
                main.OpenPage(((System.Collections.Generic.KeyValuePair<string, string>)links.SelectedItem).Value);
                Assert.Equal("http://www.t.cn/sub/", main.CurrentUrl);
                Assert.Equal("sub page", main.Controls.OfType<TextBox>().Single(t => t.Multiline).Text);

                // Accepting options opened on the current page must leave the home page as it was.
                using (InternetOptionsUI options = new InternetOptionsUI(main.CurrentUrl))
                {
                    options.Show();
                    ((Button)options.AcceptButton).PerformClick();
                }
                main.Close();
            }
            // Both visits are written to the history in the order they were opened.
            Assert.Equal(new[] { "http://www.t.cn/", "http://www.t.cn/sub/" }, Root().Descendants("BrowseItem").Select(e => (string)e.Attribute("Url")));
            Assert.Equal("www.t.cn", (string)Root().Descendants("InternetOptionsGeneral").Single().Attribute("HomePageUrl"));
            Assert.Equal("1", (string)Root().Descendants("InternetTab").Single().Attribute("OpenTheLinkPos"));
        }

        [Fact]
        public void OptionLabelsSitLevelWithTheirControls()
        {
            // On 选项卡 the last row used to take the leftover height, its label centred far below the list.
            NewFolder();
            using (InternetOptionsUI options = new InternetOptionsUI(""))
            {
                options.Show();
                TabControl tabs = options.Controls.OfType<TabControl>().Single();
                foreach (TabPage page in tabs.TabPages)
                {
                    // Layout runs only once a tab is shown, so each one is selected and its events
                    // pumped before measuring.
                    tabs.SelectedTab = page;
                    Application.DoEvents();
                    TableLayoutPanel table = page.Controls.OfType<TableLayoutPanel>().Single();
                    // AddRow adds each row's label, then its control; they differ only by their margins.
                    for (int i = 0; i < table.Controls.Count; i += 2)
                        Assert.InRange(table.Controls[i].Top - table.Controls[i + 1].Top, -3, 3);
                }
            }
        }

        [Fact]
        public void OptionsSavedWithoutHomePageLeaveTheSiteAsHomePage()
        {
            // The DAO adds the empty home page as "-": it must not be taken for an address.
            string site = NewFolder();
            // With no home page saved, the main window must open the site folder itself as a file:
            // address.
            File.WriteAllText(Path.Combine(site, "index.html"), "<title>Site</title>");
            using (InternetOptionsUI options = new InternetOptionsUI(""))
            {
                options.Show();
                ((Button)options.AcceptButton).PerformClick();
            }
            using (IEMainUI main = new IEMainUI(site))
            {
                main.Show();
                Application.DoEvents();
                Assert.StartsWith("file:", main.CurrentUrl);
            }
        }
    }

}
