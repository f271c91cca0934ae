using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using OE;
using OE.BLL;
using OE.Common;
using OE.Model;
using Xunit;

namespace Enterprise.Tests.Oe
{
    // One class: the OE code keeps the data file path in static fields (Os/BOPingTests sets them too).
    [Collection("Simulator data files")]
    public class OeTests : IDisposable
    {
        /// <summary>
        /// Set by NewQuestionFolder and deleted in Dispose, so every test must call it first.
        /// </summary>
        private string dir;

        // A question folder holding the OEFile.data shipped with oe.exe.
        private string NewQuestionFolder()
        {
            dir = Path.Combine(Path.GetTempPath(), "oe-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A fresh copy per test keeps one test's writes out of another's file.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InitInfo.OEDataFile), Path.Combine(dir, InitInfo.OEDataFile));
            InitInfo.StudentPath = dir;
            InitInfo.OEDataPath = Path.Combine(dir, InitInfo.OEDataFile);
            return dir;
        }

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Reloads the file so each check sees what was last written.
        /// </summary>
        private static XmlElement Root()
        {
            var doc = new XmlDocument();
            doc.Load(InitInfo.OEDataPath);
            return doc.DocumentElement;
        }

        [Fact]
        public void MailToNeeaIsSentAndReceivedThroughTheFile()
        {
            NewQuestionFolder();
            var service = new OutlookService();
            // Mail to "neea" also puts an unread copy in the inbox. Receive stays "0" until
            // Send/Receive.
            service.AddEamil(InitInfo.SendboxsName, new Email { From = "me@a.cn", To = "neea", Cc = "", Subject = "Report", Attach = "a.txt", Flag = "", ReadState = EmailReadState.Readed, Time = DateTime.Now, Content = "line1\r\nline2" });

            var sent = service.GetMailList(InitInfo.SendboxsName).Single();
            Assert.Equal(EmailReadState.Readed, sent.ReadState);
            Assert.Equal("line1\r\nline2", sent.Content);
            var inbox = service.GetMailList(InitInfo.InboxsName).Single();
            Assert.Equal(EmailReadState.UnRead, inbox.ReadState);
            Assert.Equal("0", Root().GetAttribute("Receive"));

            service.SetOutlookStateReceive();
            Assert.Equal(OutlookState.Action, service.GetOutlookState());
            Assert.Equal("1", Root().GetAttribute("Receive"));
        }

        [Fact]
        public void ContactIsAddedReplacedMovedAndDeletedThroughTheFile()
        {
            NewQuestionFolder();
            var service = new OutlookService();
            service.AddContactGroup("Friends");
            service.AddContact("Friends", new Contact { SID = "1", Name = "Zhang San", Email = "zs@a.cn" });
            Assert.Equal(new[] { "Friends", "Zhang San" }, service.GetContactAndGroupList().Select(o => o.Name));
            // Group names match without regard to case.
            Assert.Equal("Zhang San", service.GetContactAndGroupList("friends").Single().Name);

            // The same e-mail again replaces the contact.
            service.AddContact("Friends", new Contact { SID = "2", Name = "Zhang", Email = "ZS@a.cn" });
            Assert.Equal("Zhang", service.GetContact().Single().Name);

            // Deleting a group keeps its contacts and moves them to the default group.
            service.DeleteContactGroup("Friends");
            Assert.Empty(service.GetGroupList());
            Assert.Equal(InitInfo.DefaultGroup, service.GetContact().Single().GroupName);

            // Contacts are deleted by e-mail, again without regard to case.
            service.DeleteContact("zs@a.cn");
            Assert.Empty(service.GetContact());
        }

        [Fact]
        public void MainWindowShowsTheBoxesAndReceivesSentMail()
        {
            NewQuestionFolder();
            using (var main = new MainUI())
            {
                main.Show();
                var tree = (TreeView)main.Controls.Find("treeView1", true)[0];
                var list = (ListView)main.Controls.Find("listView1", true)[0];
                var boxes = tree.Nodes[0].Nodes.Cast<TreeNode>().ToList();
                // The tree lists the boxes in the order of InitInfo.DicBoxs.
                Assert.Equal(InitInfo.DicBoxs.Values, boxes.Select(n => n.Text));
                // Each box is selected in turn so that loading every box is exercised before
                // returning to the first.
                foreach (var box in boxes)
                    tree.SelectedNode = box;
                tree.SelectedNode = boxes[0];
                Assert.True(((ListViewItemExtend)list.Items[0]).IsTemp);

                using (var compose = new EmailUI(main, null))
                {
                    compose.Show();
                    // Upper-case "NEEA" must still be delivered.
                    compose.Controls.Find("textBoxTo", true)[0].Text = "NEEA";
                    compose.Controls.Find("textBoxSubject", true)[0].Text = "Hello";
                    ((ToolStrip)compose.Controls.Find("toolStrip1", true)[0]).Items["toolStripButtonSend"].PerformClick();
                }
                ((ToolStrip)main.Controls.Find("toolStrip1", true)[0]).Items["toolStripButtonReceive"].PerformClick();
                // The subject sits in column 2 of the list.
                Assert.Equal("Hello", list.Items[0].SubItems[2].Text);

                // Selecting the item must mark the inbox copy read in the file.
                list.Items[0].Selected = true;
                Assert.Equal(EmailReadState.Readed, new OutlookService().GetMailList(InitInfo.InboxsName).Single().ReadState);
                main.Close();
            }
        }
    }
}
