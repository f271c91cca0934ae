using System.IO;
using LorreLio;
using Xunit;

namespace Enterprise.Tests.Excel
{
    public class KSEtPingTests
    {
        /// <summary>
        /// {0} is filled with the WepType by string.Format. The rule has no other braces, so
        /// formatting cannot fail.
        /// </summary>
        private const string Rule = "<QuestItem><ScorePointGroup FileName=\"test.xlsx\" ParseType=\"1\">"
            + "<ScorePoint WepName=\"P1\" WepType=\"{0}\"><ScorePointDesc>A1</ScorePointDesc><MarkRuleGroup LogicOper=\"And\" FullScore=\"2\">"
            + "<MarkRule FullScore=\"2\"><FindParams SheetName=\"Sheet1\" Row=\"A1\" PropKey=\"FindContent\" PropDesc=\"单元格内容\" />"
            + "<OperatorParam ValueType=\"0\">0</OperatorParam><StdAnswer><Value>Hello</Value><ValueDesc>A1</ValueDesc></StdAnswer>"
            + "</MarkRule></MarkRuleGroup></ScorePoint></ScorePointGroup></QuestItem>";

        [Fact]
        public void WithoutTheOfficeProgramTheGroupFailsWithTheCodesMessage()
        {
            // The workbook exists, so the -1 comes from the grading program failing, not from a
            // missing file.
            var ping = new KSEtPing { TestPath = ExcelWorkbookBuilder.NewFolderWith("test.xlsx"), AnsCont = string.Format(Rule, "ParaFind"), GetTotalScore = 10 };
            Assert.Equal(-1f, ping.Ping());
            Assert.StartsWith("第 1 组，评分程序发生异常，详细信息如下：", ping.ShowErr);
            Assert.Contains("评分程序发生异常，请卸载其他MS OFFICE版本", ping.GradingMessage);
        }

        [Fact]
        public void UnknownWepTypeIsRejected()
        {
            // No workbook is written here. The unsupported type is expected to be rejected with
            // its own message anyway.
            var ping = new KSEtPing { TestPath = Path.GetTempPath(), AnsCont = string.Format(Rule, "Table"), GetTotalScore = 10 };
            Assert.Equal(-1f, ping.Ping());
            Assert.Equal("暂不支持题型'Table'的解析", ping.ShowErr);
        }
    }
}
