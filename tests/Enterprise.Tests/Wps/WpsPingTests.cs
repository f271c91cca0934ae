using System.Collections;
using System.IO;
using MinoNex;
using IFindParseParam = MinoNex.ParseParam.IFindParseParam;
using RalvaLin.ParseParam;
using SysaTix;
using Xunit;

namespace Enterprise.Tests.Wps
{
    public class WpsPingTests
    {
        /// <summary>
        /// {0} is the rule's FullScore, {1} extra FindParams attributes, {2} the PropKey, {3} the
        /// standard answer.
        /// </summary>
        private const string Rule =
            "<MarkRule FullScore=\"{0}\"><FindParams {1} PropKey=\"{2}\" PropDesc=\"d\" />" +
            "<OperatorParam ValueType=\"0\">0</OperatorParam><StdAnswer><Value>{3}</Value><ValueDesc>v</ValueDesc></StdAnswer></MarkRule>";

        private static string Point(string wepType, string rules, string logicOper = "And")
        {
            // Every group's FullScore is fixed at 4.
            return "<ScorePoint WepName=\"P\" WepType=\"" + wepType + "\"><ScorePointDesc>desc</ScorePointDesc>" +
                   "<MarkRuleGroup LogicOper=\"" + logicOper + "\" FullScore=\"4\">" + rules + "</MarkRuleGroup></ScorePoint>";
        }

        /// <summary>
        /// A folder holding the named answer file; the second group names a file that is absent.
        /// </summary>
        private static string AnsCont(string fileName, string points, out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), "wps-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Plain text, not a real document: the tests depend on the group failing before the
            // file is opened.
            File.WriteAllText(Path.Combine(dir, fileName), "not opened here");
            return "<QuestItem><Group FileName=\"" + fileName + "\" ParseType=\"1\">" + points + "</Group>" +
                   "<Group FileName=\"missing" + Path.GetExtension(fileName) + "\">" + points + "</Group></QuestItem>";
        }

        /// <summary>
        /// The rules are read, the file is found, and the office program cannot be started: the
        /// group fails with the code's own message and Ping returns -1; the absent file is reported.
        /// </summary>
        private static void AssertOfficeCannotStart(float score, string showErr, ArrayList pingInfo, string gradingMessage, string fileName, string dir)
        {
            Assert.Equal(-1f, score);
            Assert.Contains("第 1 组，评分程序发生异常，详细信息如下：", showErr);
            // The folder path must not leak into the message shown.
            Assert.DoesNotContain(dir, showErr);
            Assert.Contains("第 2 组，评分目标文件‘missing" + Path.GetExtension(fileName) + "’不存在。", showErr);
            // One entry per group, including the failed group and the one whose file is missing.
            Assert.Equal(2, pingInfo.Count);
            ArrayList group = (ArrayList)pingInfo[0];
            // The entry holds the file name, the path taken ("Com") and the message about
            // reinstalling office.
            Assert.Equal(new object[] { fileName, "Com", "评分程序发生异常，请卸载其他MS OFFICE版本，安装MS OFFICE 2016和WPS OFFICE教育专版。" }, group.ToArray());
            // The second group has no ParseType and is routed to OpenXML.
            Assert.Equal("OpenXML", ((ArrayList)pingInfo[1])[1]);
            Assert.Contains("第 1 组，评分文件：" + fileName, gradingMessage);
        }

        [Fact]
        public void WpsPingReportsThatTheOfficeProgramCannotStart()
        {
            string points = Point("ParaFind", string.Format(Rule, 2, "Para=\"1\" Find=\"abc\"", "Font", "宋体") + string.Format(Rule, 2, "Para=\"1\" Find=\"abc\"", "Points", "小四"))
                          + Point("TableTest", string.Format(Rule, 1, "TableNo=\"1\"", "Rows", "3"));
            string ansCont = AnsCont("answer.docx", points, out string dir);
            var ping = new KSWpsPing { TestPath = dir, GetTotalScore = 10, AnsCont = ansCont, AllGM = true };
            AssertOfficeCannotStart(ping.Ping(), ping.ShowErr, ping.PingInfo, ping.GradingMessage, "answer.docx", dir);
        }

        [Fact]
        public void WppPingReportsThatTheOfficeProgramCannotStart()
        {
            string points = Point("SlideFind", string.Format(Rule, 3, "SlideNum=\"2\" TextFrame=\"-1\" Find=\"abc\" Define1=\"\"", "IsExistsText", "true")
                                             + string.Format(Rule, 1, "SlideNum=\"2\"", "SlideExist", "true"), "Or");
            string ansCont = AnsCont("answer.pptx", points, out string dir);
            var ping = new KSWppPing { TestPath = dir, GetTotalScore = 10, AnsCont = ansCont, AllGM = true };
            AssertOfficeCannotStart(ping.Ping(), ping.ShowErr, ping.PingInfo, ping.GradingMessage, "answer.pptx", dir);
        }

        [Fact]
        public void UnknownWepTypeRejectsTheRules()
        {
            string ansCont = AnsCont("answer.docx", Point("Chart", string.Format(Rule, 1, "", "Font", "x")), out string dir);
            var wps = new KSWpsPing { TestPath = dir, GetTotalScore = 10, AnsCont = ansCont };
            // AllGM is not set here. The rejection gives -1 with the message alone.
            Assert.Equal(-1f, wps.Ping());
            Assert.Equal("暂不支持题型'Chart'的解析", wps.ShowErr);
            // PingInfo stays null: the rules are rejected before any group is graded.
            Assert.Null(wps.PingInfo);

            // ParaFind is a writer rule kind, not a presentation one.
            var wpp = new KSWppPing { TestPath = dir, GetTotalScore = 10, AnsCont = ansCont.Replace("Chart", "ParaFind") };
            Assert.Equal(-1f, wpp.Ping());
            Assert.Equal("暂不支持题型'ParaFind'的解析", wpp.ShowErr);
        }

        /// <summary>
        /// Returns a set answer without opening any file, so rule logic can be tested without an
        /// office program.
        /// </summary>
        private class FixedAnswer : IFindParseParam
        {
            public string Answer;

            public override KsAnswerOfString GetKsAnswer(object obj, string FilePathName)
            {
                return new KsAnswerOfString { KsAnswerTxt = Answer };
            }
        }

        /// <summary>
        /// A leaf rule whose standard answer is "yes", compared with a default OperatorParam.
        /// </summary>
        private static MarkRule<IFindParseParam> Leaf(string answer)
        {
            return new MarkRule<IFindParseParam>
            {
                FindParams = new FixedAnswer { Answer = answer },
                OperatorParam = new OperatorParam(),
                StdAnswer = new StdAnswer { StdAnswerText = "yes", StdAnswerValueDesc = "v" },
            };
        }

        [Fact]
        public void NestedOrPassesWhenAnEarlierChildPasses()
        {
            // The nested rule with LogicOper 1 is treated as Or. Its first child's answer equals
            // the standard answer and the second's does not.
            var or = new MarkRule<IFindParseParam> { LogicOper = 1, IsSingleSr = false };
            or.MarkRuleLst.Add(Leaf("yes"));
            or.MarkRuleLst.Add(Leaf("no"));
            var msg = new ArrayList();
            // FixedAnswer ignores both the null object and the empty path.
            Assert.True(KSWpsPing.PingMarkRule(null, "", or, ref msg, out string error));
            Assert.Equal("", error);
        }
    }
}
