using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio;
using Xunit;

namespace Enterprise.Tests.Excel
{
    public class MSExcelPingTests
    {
        // One point per rule kind graded over OpenXML; the ParaFind answer is a parameter.
        public static string Rules(string a1, int parseType = 0)
        {
            return "<QuestItem SubjectType=\"xls\"><ScorePointGroup FileName=\"test.xlsx\" ParseType=\"" + parseType + "\" OfficeType=\"2\">"
                + Point("ParaFind", "Row=\"A1\" PropKey=\"FindContent\" PropDesc=\"单元格内容\"", a1)
                + Point("FormatCondition", "Row=\"B2\" Range=\"B10\" PropKey=\"FormatConditionsBold\" PropDesc=\"条件格式加粗\"", "true")
                + Point("Chart", "FndChartIndex=\"1\" PropKey=\"SeriesInteriorSolidThemeColor\" PropDesc=\"系列填充颜色\"", "蓝色 个性色 1,深色 25%")
                + "</ScorePointGroup></QuestItem>";
        }

        /// <summary>
        /// The type doubles as the point's name and description, and every point is worth 1.
        /// </summary>
        private static string Point(string wepType, string findParams, string value)
        {
            return "<ScorePoint WepName=\"" + wepType + "\" WepType=\"" + wepType + "\"><ScorePointDesc>" + wepType + "</ScorePointDesc>"
                + "<MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\"><FindParams SheetName=\"Sheet1\" " + findParams + " />"
                + "<OperatorParam ValueType=\"0\" CaseSensitive=\"1\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>" + wepType + "</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";
        }

        [Fact]
        public void XlsxAnswerGetsFullScore()
        {
            var ping = new MSExcelPing { TestPath = ExcelWorkbookBuilder.NewFolderWith("test.xlsx"), AnsCont = Rules("Hello"), GetTotalScore = 10, AllGM = true };
            // Three points of 1 scale to the total of 10. With AllGM the message covers passing
            // points too, hence the chart answer appears.
            Assert.Equal(10f, ping.Ping(), 3);
            Assert.Equal("", ping.ShowErr);
            Assert.Contains("蓝色 个性色 1,深色 25%", ping.GradingMessage);
        }

        [Fact]
        public void FailingRuleLowersScoreAndIsReported()
        {
            var ping = new MSExcelPing { TestPath = ExcelWorkbookBuilder.NewFolderWith("test.xlsx"), AnsCont = Rules("World"), GetTotalScore = 10 };
            // Two of three points pass: 10 × 2 / 3 = 6.667, compared to 3 decimals.
            Assert.Equal(6.667f, ping.Ping(), 3);
            Assert.Contains("第 1 组第 1 个评分点", ping.ShowErr);
            Assert.Contains("考生答案：Hello", ping.ShowErr);
        }

        [Fact]
        public void RegexRuleIgnoringCaseKeepsThePattern()
        {
            // OperType 10 without CaseSensitive: "\w" must stay a word class, not become "\W".
            string rules = Rules("^h\\w+$").Replace("CaseSensitive=\"1\">0<", "CaseSensitive=\"0\">10<");
            var ping = new MSExcelPing { TestPath = ExcelWorkbookBuilder.NewFolderWith("test.xlsx"), AnsCont = rules, GetTotalScore = 10 };
            Assert.Equal(10f, ping.Ping(), 3);
        }

        [Fact]
        public void MissingFolderGivesZero()
        {
            var ping = new MSExcelPing { TestPath = Path.Combine(Path.GetTempPath(), "no-such-" + Path.GetRandomFileName()), AnsCont = Rules("Hello"), GetTotalScore = 10 };
            // A missing folder scores 0, not the -1 of a grading failure.
            Assert.Equal(0f, ping.Ping());
            Assert.Equal("被评分文件所在的文件夹不存在。", ping.ShowErr);
        }

        [Fact]
        public void ComRuleEndsInTheCodesOwnErrorWithoutExcel()
        {
            // ParseType 1 sends the group down the COM path, which needs Excel.
            var ping = new MSExcelPing { TestPath = ExcelWorkbookBuilder.NewFolderWith("test.xlsx"), AnsCont = Rules("Hello", 1), GetTotalScore = 10 };
            Assert.Equal(-1f, ping.Ping());
            Assert.StartsWith("第 1 组，评分程序发生异常", ping.ShowErr);
            Assert.Contains("评分程序发生异常，请卸载所有的MS OFFICE版本", ping.GradingMessage);
        }

        [Fact]
        public void FilterRangeIsTheRequestedSheets()
        {
            string dir = ExcelWorkbookBuilder.NewFolderWith("test.xlsx");
            // The document must be closed, and so saved, before grading reads it.
            using (var doc = SpreadsheetDocument.Open(Path.Combine(dir, "test.xlsx"), true))
            {
                var wb = doc.WorkbookPart;
                var ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(new SheetData());
                wb.Workbook.Sheets.Append(new Sheet { Name = "Sheet2", SheetId = 2, Id = wb.GetIdOfPart(ws) });
                // LocalSheetId is the sheet's position in Sheets (0 = Sheet1, 1 = Sheet2). Each
                // sheet gets a different range so the wrong one cannot pass.
                wb.Workbook.Append(new DefinedNames(
                    new DefinedName { Name = "_xlnm._FilterDatabase", LocalSheetId = 0, Hidden = true, Text = "Sheet1!$A$1:$B$5" },
                    new DefinedName { Name = "_xlnm._FilterDatabase", LocalSheetId = 1, Hidden = true, Text = "Sheet2!$A$1:$C$9" }));
            }
            string rules = "<QuestItem SubjectType=\"xls\"><ScorePointGroup FileName=\"test.xlsx\" ParseType=\"0\" OfficeType=\"2\">"
                + Point("ParaFont", "PropKey=\"FilterDatabaseRange\" PropDesc=\"筛选区域\"", "A1:C9").Replace("Sheet1", "Sheet2") + "</ScorePointGroup></QuestItem>";
            var ping = new MSExcelPing { TestPath = dir, AnsCont = rules, GetTotalScore = 10 };
            Assert.Equal(10f, ping.Ping());
        }
    }
}
