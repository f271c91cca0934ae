/*
 * Runs the BOPing grader against small answer folders and checks its score and messages. Folder
 * creates a fresh temp folder. Some tests fill it through the simulators' own data classes
 * (IECommonBLL, OutlookService), and others write OsFile.data or real files directly. Point builds
 * one rule of 1 point, and each test runs a Group of those rules through Ping. The IE and OE data
 * classes read static paths (IEConst, InitInfo) that the tests set first. The xUnit collection
 * keeps these tests from running in parallel with other tests of the same collection.
 */
using System;
using System.IO;
using System.Linq;
using BrabeRix;
using IE.BLL;
using IE.Model;
using IE.Utils;
using OE.BLL;
using OE.Common;
using OE.Model;
using Xunit;
using NodeKeyValue = BrabeRix.ParseParam.NodeKeyValue;

namespace Enterprise.Tests.Os
{
    /// <summary>
    /// 007 grading through its entry class BOPing: each test writes a tiny answer folder (the IE and
    /// OE files with the simulators' own data code) and a rule with right answers plus one wrong one,
    /// which loses its points with its message.
    /// </summary>
    [Collection("Simulator data files")]
    public class BOPingTests
    {
        /// <summary>
        /// Each call gets a new random folder name, so tests never share an answer folder. A null
        /// file leaves the folder empty, for data that other code writes into it later.
        /// </summary>
        private static string Folder(string file, string xml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "os-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            if (file != null)
            {
                File.WriteAllText(Path.Combine(dir, file), xml);
            }
            return dir;
        }

        private static CommonModel IeNode(string level2, string level3, params string[] keyVals)
        {
            CommonModel cm = new CommonModel { Level2NodeName = level2, Level3NodeName = level3, SID = "1" };
            for (int i = 0; i < keyVals.Length; i += 2)
            {
                cm.AddNodePropKv(new NodeKeyValue(keyVals[i], keyVals[i + 1]));
            }
            return cm;
        }

        /// <summary>
        /// wepType, findParams and value are pasted in as they are, so they must already be valid
        /// XML attribute or element text. The rule and its group are each worth 1 point, and
        /// OperatorParam uses ValueType 0 with body 0.
        /// </summary>
        private static string Point(string wepType, string findParams, string value)
        {
            return "<ScorePoint WepName='p' WepType='" + wepType + "'><MarkRuleGroup LogicOper='And' FullScore='1'><MarkRule FullScore='1'>"
                + "<FindParams " + findParams + "/><OperatorParam ValueType='0'>0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>d</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";
        }

        /// <summary>
        /// Grades three points of 1 each: the first two are right, the third loses its point.
        /// </summary>
        private static void ThirdPointLoses(string dir, string message, params string[] points)
        {
            // GetTotalScore 3 matches three points of 1 each. All points share one Group, so they
            // are numbered 1 to 3 in the order given, which is what the "第 1 组第 3 个评分点" prefix
            // checks.
            BOPing ping = new BOPing { TestPath = dir, GetTotalScore = 3, AnsCont = "<QuestItem><Group>" + string.Concat(points) + "</Group></QuestItem>" };
            Assert.Equal(2f, ping.Ping());
            Assert.StartsWith("第 1 组第 3 个评分点：", ping.ShowErr);
            Assert.Contains(message, ping.ShowErr);
            Assert.StartsWith("第 1 组，评分文件：\r\n\t第 3 个评分点：(分值：1分)", ping.GradingMessage);
        }

        [Fact]
        public void IeFavouriteAndHomePage()
        {
            string dir = Folder(null, null);
            // This static path is read by the IE data code. It must be set before IECommonBLL
            // writes, so that the favourite and home page land in this test's folder.
            IEConst.IESimultFullPathFile = Path.Combine(dir, IEConst.IESimultFileName);
            IECommonBLL bll = new IECommonBLL();
            // "News" is plain text that also parses as Base64: it must still be found.
            bll.AddSettingXml(IeNode("Favorites", "FavItem", "UrlName", "News", "UrlAddress", "http://news.example/"));
            // The student's home page is home.example, so the third point, which expects
            // other.example, fails, and its message quotes the student's value with its option
            // label.
            bll.UpdateSettingXml(IeNode("InternetOptions", "InternetOptionsGeneral", "HomePageUrl", "http://home.example/"));
            ThirdPointLoses(dir, "考生答案：http://home.example/【Internet选项-主页】",
                Point("Http", "PropKey='FavoritesUrlName' PropKeyParam='News'", "News"),
                Point("Http", "PropKey='HomePageUrl'", "http://home.example/"),
                Point("Http", "PropKey='HomePageUrl'", "http://other.example/"));
        }

        [Fact]
        public void OeSentMailAndContact()
        {
            // OEFile.data as oe.exe ships it, written by its own data code.
            string dir = Folder(InitInfo.OEDataFile, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InitInfo.OEDataFile)));
            // Both statics are read by OutlookService and must point into dir before the service
            // is created and used.
            InitInfo.StudentPath = dir;
            InitInfo.OEDataPath = Path.Combine(dir, InitInfo.OEDataFile);
            OutlookService service = new OutlookService();
            service.AddEamil(InitInfo.SendboxsName, new Email { From = "me@a.cn", To = "NEEA", Subject = "Report", Content = "Hello\r\nWorld", Time = DateTime.Now });
            // The rule asks for 'li lei' in lower case against the stored "Li Lei", and the test
            // expects it to score, so the contact match ignores case.
            service.AddContact(InitInfo.DefaultGroup, new Contact { SID = "1", Name = "Li Lei", Email = "li@a.cn" });
            // The copy delivered to the inbox is graded only after Send/Receive (Receive="1").
            ThirdPointLoses(dir, "错误信息：考生作答为空!",
                // The body's line break is dropped before comparing.
                Point("Outlook", "PropKey='SmtpContent' FileName='OEFile.data'", "HelloWorld"),
                Point("Outlook", "PropKey='OEContacts' FileName='OEFile.data' ContactName='li lei' ContactEmail='li@a.cn'", "true"),
                Point("Outlook", "PropKey='Pop3Subject' FileName='OEFile.data'", "Report"));
        }

        [Fact]
        public void OsSettingAndVirtualFile()
        {
            // The tree nests computer, drive C:, the 考生 folder and a file resource named 'abc',
            // with ReadOnly in its Properites list and no Hidden. The points address it as
            // 'abc.txt', and the read-only point is expected to score.
            string dir = Folder("OsFile.data", "<WinOs><ResourceManager HideExtensions='true'><Resource ResourceName='计算机' Type='19'>"
                + "<Resource ResourceName='本地磁盘(C:)' Type='11'><Resource ResourceName='考生' Type='0'>"
                + "<Resource ResourceName='abc' Type='1' Properites=',ReadOnly'/></Resource></Resource></Resource></ResourceManager></WinOs>");
            // abc has no Hidden entry, so FileIsHidden fails, and its message shows the name
            // upper-cased as ABC.TXT.
            ThirdPointLoses(dir, "考生答案：false【ABC.TXT 未隐藏】",
                Point("WinOs", "PropKey='HideExtensions'", "true"),
                Point("WinOs", "PropKey='FileIsReadOnly' RelativePath='abc.txt'", "true"),
                Point("WinOs", "PropKey='FileIsHidden' RelativePath='abc.txt'", "true"));
        }

        [Fact]
        public void OsSettingMessagesNameTheirOwnSetting()
        {
            // Only the search setting is present. ScreenSaver is missing, so the second point gets
            // the "not set" error and the score is 1 of 2.
            string dir = Folder("OsFile.data", "<WinOs><ResourceManager IsSearchUseNaturalLanguage='true'/></WinOs>");
            BOPing ping = new BOPing { TestPath = dir, GetTotalScore = 2, AllGM = true, AnsCont = "<QuestItem><Group>"
                + Point("WinOs", "PropKey='IsSearchUseNaturalLanguage'", "true") + Point("WinOs", "PropKey='ScreenSaver'", "1") + "</Group></QuestItem>" };
            Assert.Equal(1f, ping.Ping());
            // With AllGM set, the test expects the right point's setting label in GradingMessage
            // as well.
            Assert.Contains("【资源管理器 - 搜索方式（使用自然语言搜索）】", ping.GradingMessage);
            Assert.Contains("错误信息：未设置-屏幕保护程序", ping.ShowErr);
        }

        [Fact]
        public void ParentalTimeRangeReadsTheDaysOwnHours()
        {
            // 24 hours a day from Sunday (0): each day's hours hold its own number.
            string week = string.Concat(new[] { "0", "1", "2", "3", "4", "5", "6" }.Select(d => string.Concat(Enumerable.Repeat(d, 24))));
            // UserAccount SID 9 matches ParentCtrl ParentID 9, which lets Define1='u' reach this
            // range through the user's name.
            string dir = Folder("OsFile.data", "<WinOs><UserAccount Name='u' SID='9'/><ParentCtrl ParentID='9' PcTimeControlRange='" + week + "'/></WinOs>");
            BOPing ping = new BOPing { TestPath = dir, GetTotalScore = 1, AnsCont = "<QuestItem><Group>"
                + Point("WinOs", "PropKey='PcTimeControlRange' Define1='u' Define2='2'", week.Substring(48, 24)) + "</Group></QuestItem>" };
            Assert.Equal(1f, ping.Ping());
        }

        [Fact]
        public void ThemeChangeIconReadsItsOwnSetting()
        {
            // ControlPanel is true and ThemeChange is false, so an answer of false scores only
            // when ThemeChangeIcon is read from ThemeChange.
            string dir = Folder("OsFile.data", "<WinOs><DesktopIcon ControlPanel='true' ThemeChange='false'/></WinOs>");
            BOPing ping = new BOPing { TestPath = dir, GetTotalScore = 1, AnsCont = "<QuestItem><Group>"
                + Point("WinOs", "PropKey='ThemeChangeIcon'", "false") + "</Group></QuestItem>" };
            Assert.Equal(1f, ping.Ping());
        }

        [Fact]
        public void AnswerFolderFileAndFolderAttributes()
        {
            string dir = Folder("a.txt", "a");
            // These are real file-system attributes. The third point fails because folder 'b' was
            // never created, so the answer read is false.
            File.SetAttributes(Path.Combine(dir, "a.txt"), FileAttributes.ReadOnly);
            DirectoryInfo hidden = Directory.CreateDirectory(Path.Combine(dir, ".hid"));
            // The Hidden attribute is set explicitly, since a leading dot in a name does not hide
            // a folder on Windows.
            hidden.Attributes |= FileAttributes.Hidden;
            ThirdPointLoses(dir, "考生答案：false",
                Point("OperFileSys", "PropKey='FileIsReadOnly' RelativePath='a.txt'", "true"),
                Point("OperFileSys", "PropKey='FolderIsHidden' RelativePath='.hid'", "true"),
                Point("OperFileSys", "PropKey='FolderIsExist' RelativePath='b'", "true"));
        }
    }
}
