using System.IO;
using System.Text;
using Xunit;
using ZenvoVia;

namespace Enterprise.Tests.Access
{
    public class AccessPingTests
    {
        /// <summary>
        /// {0} is both the point name and its descriptions, {1} the WepType, {2} the FindParams
        /// attributes and {3} the standard answer. The point's FullScore of 2 is not what Ping
        /// returns: the test expects the GetTotalScore of 10, or 0.
        /// </summary>
        private const string Rule = "<QuestItem SubjectType=\"Access\"><Group FileName=\"Test.accdb\" ParseType=\"1\">"
            + "<Point IsSingleMarkRule=\"1\" WepName=\"{0}\" WepType=\"{1}\"><ScorePointDesc>{0}</ScorePointDesc>"
            + "<MarkRuleGroup LogicOper=\"And\" FullScore=\"2\"><MarkRule FullScore=\"2\"><FindParams {2}/>"
            + "<OperatorParam CaseSensitive=\"0\" IgnoreAllBlanks=\"1\" ValueType=\"0\">0</OperatorParam>"
            + "<StdAnswer><Value>{3}</Value><ValueDesc>{0}</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup></Point></Group></QuestItem>";

        private static MSAccessPing Grade(string findParams, string wepType, string stdValue, string exportText)
        {
            string dir = Path.Combine(Path.GetTempPath(), "access-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Not a real database: nothing here can open one, the text rule only needs the file to exist.
            File.WriteAllBytes(Path.Combine(dir, "Test.accdb"), new byte[] { 0, 1, 0, 0 });
            File.WriteAllText(Path.Combine(dir, "Export.txt"), exportText, Encoding.UTF8);
            var ping = new MSAccessPing
            {
                TestPath = dir,
                AnsCont = string.Format(Rule, "导出", wepType, findParams, stdValue),
                GetTotalScore = 10,
                AllGM = true
            };
            // The expected score is the full 10 only when the export holds the standard line,
            // otherwise 0. It is compared to 3 decimal places.
            Assert.Equal(exportText.Contains(stdValue) ? 10f : 0f, ping.Ping(), 3);
            return ping;
        }

        [Theory]
        [InlineData("1,张三,90\r\n\r\n2,李四,85\r\n")]
        [InlineData("1,张三,80\r\n2,李四,85\r\n")]
        public void TextRuleGradesTheExportedLines(string exportText)
        {
            MSAccessPing ping = Grade("PropKey=\"LinesEqual\" TextFileName=\"Export.txt\"", "Text", "1,张三,90", exportText);
            // The export's lines appear joined by " || " and the blank line between the rows is
            // not shown. In the first case that gives "1,张三,90 || 2,李四,85".
            Assert.Contains("考生答案：1,张三," + (exportText.Contains("90") ? "90" : "80") + " || 2,李四,85", ping.GradingMessage);
        }

        [Theory]
        [InlineData("FieldType")]          // OLE DB
        [InlineData("FieldDecimalPlaces")] // Access COM object and DAO
        public void TableRuleCannotOpenTheDatabaseHere(string propKey)
        {
            // With an empty export the expected score is 0. The four-byte file cannot be read by
            // either reader, so grading reports the failed lookup for the first point of the first
            // group.
            MSAccessPing ping = Grade("PropKey=\"" + propKey + "\" TableName=\"学生\" ColumnName=\"成绩\"", "TableSchema", "Integer", "");
            Assert.Contains("错误信息：获取信息或执行失败", ping.GradingMessage);
            Assert.Contains("第 1 组第 1 个评分点", ping.ShowErr);
        }
    }
}
