/*
 * Grades generated .pptx files with MSPptPing. WritePptx uses the Open XML SDK to build a
 * one-slide presentation with a master and a theme in a fresh temp folder. Rule, AnsCont and
 * OneRule build the rule XML, and Ping runs the grader on it with a total of 10 and AllGM set.
 * AnsCont holds two rules, so each is worth 5. ParseType "1" sends a group to the PowerPoint (COM)
 * path, which the last two tests expect to fail with the grader's own error.
 */
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using FenlaFen;
using Xunit;

namespace Enterprise.Tests.Ppt
{
    public class PptPingTests
    {
        // One slide: a text box "你好世界" set in 2 columns, and a 2x3 table whose first cell spans 2 columns.
        private const string SlideXml =
            "<p:sld xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"><p:cSld><p:spTree>" +
            "<p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>" +
            "<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"Text 1\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr><p:spPr/>" +
            "<p:txBody><a:bodyPr numCol=\"2\"/><a:p><a:r><a:t>你好世界</a:t></a:r></a:p></p:txBody></p:sp>" +
            "<p:graphicFrame><p:nvGraphicFramePr><p:cNvPr id=\"3\" name=\"Table 1\"/><p:cNvGraphicFramePr/><p:nvPr/></p:nvGraphicFramePr><p:xfrm/>" +
            "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/table\"><a:tbl><a:tblGrid><a:gridCol w=\"1\"/><a:gridCol w=\"1\"/><a:gridCol w=\"1\"/></a:tblGrid>" +
            "<a:tr h=\"1\"><a:tc gridSpan=\"2\"><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc><a:tc hMerge=\"1\"><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc><a:tc><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc></a:tr>" +
            "<a:tr h=\"1\"><a:tc><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc><a:tc><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc><a:tc><a:txBody><a:bodyPr/><a:p/></a:txBody></a:tc></a:tr>" +
            "</a:tbl></a:graphicData></a:graphic></p:graphicFrame></p:spTree></p:cSld></p:sld>";

        /// <summary>
        /// Returns the folder, not the file path, because the grader takes the folder as TestPath
        /// and the file name from the rule. Each call makes a new random folder.
        /// </summary>
        internal static string WritePptx(string name, string slideXml = SlideXml)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ppt-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            using (var doc = PresentationDocument.Create(Path.Combine(dir, name), DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                var pres = doc.AddPresentationPart();
                var slide = pres.AddNewPart<SlidePart>();
                // The Slide(string) constructor takes the slide's outer XML as it is. Tests change
                // that XML by string replacement before it gets here.
                slide.Slide = new Slide(slideXml);
                // A master with a theme: scheme colours are named through it.
                var master = pres.AddNewPart<SlideMasterPart>();
                master.SlideMaster = new SlideMaster(new CommonSlideData(new ShapeTree()));
                master.AddNewPart<ThemePart>().Theme = new DocumentFormat.OpenXml.Drawing.Theme { Name = "t" };
                // 256 is the lowest id a slide may have in the id list. 9144000 × 6858000 EMU at
                // 914400 per inch is a 10 × 7.5 inch slide, whose left edge, x = 0, is used by the
                // alignment test.
                pres.Presentation = new Presentation(new SlideIdList(new SlideId { Id = 256U, RelationshipId = pres.GetIdOfPart(slide) }), new SlideSize { Cx = 9144000, Cy = 6858000 });
            }
            return dir;
        }

        /// <summary>
        /// WepName copies WepType. findParams is pasted in raw, so its quotes must already be
        /// escaped for the C# string.
        /// </summary>
        private static string Rule(string wepType, string findParams, string answer) =>
            "<ScorePoint WepName=\"" + wepType + "\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\"><MarkRule FullScore=\"1\">" +
            "<FindParams " + findParams + " /><OperatorParam ValueType=\"2\">0</OperatorParam><StdAnswer><Value>" + answer + "</Value></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";

        /// <summary>
        /// The answer "合并第1行的1-2列" describes the first row's gridSpan="2" cell. The text box is
        /// found by "你好", part of "你好世界", and its numCol of 2 is the column count. Two rules out of
        /// a total of 10 give 5 each.
        /// </summary>
        internal static string AnsCont(string merge, string columns, string parseType = "0") =>
            "<QuestItem SubjectType=\"PPT\"><OpenXMLQuestItem FileName=\"test.pptx\" OfficeType=\"3\" ParseType=\"" + parseType + "\">" +
            Rule("Table", "PropKey=\"MergeCells\" SlideNum=\"1\" TableNum=\"1\" Row=\"1\" Col=\"1\"", merge) +
            Rule("SlideFind", "PropKey=\"ParagraphColumnCount\" SlideNum=\"1\" TextCharactor=\"你好\"", columns) +
            "</OpenXMLQuestItem></QuestItem>";

        private static string OneRule(string rule) =>
            "<QuestItem SubjectType=\"PPT\"><OpenXMLQuestItem FileName=\"test.pptx\" OfficeType=\"3\" ParseType=\"0\">" + rule + "</OpenXMLQuestItem></QuestItem>";

        private static MSPptPing Ping(string ansCont, out float score, string slideXml = SlideXml)
        {
            // Each call writes a new .pptx, so tests never see each other's files.
            var ping = new MSPptPing { TestPath = WritePptx("test.pptx", slideXml), AnsCont = ansCont, GetTotalScore = 10, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        [Fact]
        public void RightAnswersGetTheFullScore()
        {
            var ping = Ping(AnsCont("合并第1行的1-2列", "2"), out float score);
            Assert.Equal(10f, score);
            Assert.True(string.IsNullOrEmpty(ping.ShowErr), ping.ShowErr);
        }

        [Fact]
        public void AWrongAnswerLosesItsPoints()
        {
            // The column rule expects 3 but the slide has numCol 2. The second point loses its 5,
            // and the message quotes the student's 2.
            var ping = Ping(AnsCont("合并第1行的1-2列", "3"), out float score);
            Assert.Equal(5f, score);
            Assert.Contains("第 1 组第 2 个评分点", ping.ShowErr);
            Assert.Contains("考生答案：2", ping.ShowErr);
        }

        [Fact]
        public void FollowedHyperlinkTextFillIsNamed()
        {
            // OpenXml gives the scheme colour's name as "FollowedHyperlink"; the reader lower-cases it.
            string slide = SlideXml.Replace("<a:r><a:t>", "<a:r><a:rPr><a:solidFill><a:schemeClr val=\"folHlink\"/></a:solidFill></a:rPr><a:t>");
            // The expected "x" is never matched. The test only checks the message that names the
            // student's fill as the followed-hyperlink colour.
            string ansCont = OneRule(Rule("SlideFind", "PropKey=\"FillSolidColor\" SlideNum=\"1\" TextFrame=\"1\"", "x"));
            var ping = Ping(ansCont, out float score, slide);
            Assert.Contains("考生答案： 已访问的超链接颜色【", ping.ShowErr);
        }

        [Fact]
        public void AShapeAtTheSlidesLeftEdgeIsLeftAligned()
        {
            // The offset x = 0 puts the text box on the slide's left edge. Its one rule is worth
            // the whole 10, so a score of 10 means left alignment was found.
            string slide = SlideXml.Replace("<p:spPr/>", "<p:spPr><a:xfrm><a:off x=\"0\" y=\"100\"/><a:ext cx=\"500\" cy=\"200\"/></a:xfrm></p:spPr>");
            string ansCont = OneRule(Rule("SlideFind", "PropKey=\"SlideAlignment\" SlideNum=\"1\" TextCharactor=\"左对齐\" Define1=\"你好\" Define2=\"\"", "true|"));
            var ping = Ping(ansCont, out float score, slide);
            Assert.True(score == 10f, ping.ShowErr);
        }

        [Fact]
        public void ComRulesEndInTheGradersOwnErrorWithoutPowerPoint()
        {
            // ParseType "1" sends the group to PowerPoint, which is absent here. The grader gives
            // -1 and asks, in GradingMessage, for Office to be reinstalled.
            var ping = Ping(AnsCont("合并第1行的1-2列", "2", "1"), out float score);
            Assert.Equal(-1f, score);
            Assert.Contains("第 1 组，评分程序发生异常", ping.ShowErr);
            Assert.Contains("请卸载所有的MS OFFICE版本", ping.GradingMessage);
        }

        [Fact]
        public void AFailedGroupKeepsTheWholeScoreAtMinusOneAndANameWithoutExtensionIsFound()
        {
            // The first group fails (no PowerPoint); the second, on another file, earns its points.
            string com = AnsCont("合并第1行的1-2列", "2", "1"), xml = AnsCont("合并第1行的1-2列", "2").Replace("test.pptx", "test2.pptx");
            // Only the final </QuestItem> is removed from com, and xml's group with its own
            // closing tags is appended. The result is one QuestItem with two OpenXMLQuestItem
            // groups: the COM one on test.pptx and the Open XML one on test2.pptx.
            string ansCont = com.Replace("</QuestItem>", "") + xml.Substring(xml.IndexOf("<OpenXMLQuestItem"));
            string dir = WritePptx("test.pptx");
            File.Copy(Path.Combine(dir, "test.pptx"), Path.Combine(dir, "test2.pptx"));
            // The second group alone would earn points, yet the whole result is -1 once any group
            // fails.
            Assert.Equal(-1f, new MSPptPing { TestPath = dir, AnsCont = ansCont, GetTotalScore = 10, AllGM = true }.Ping());

            // FileName "test" has no extension, and the grader is expected to find test.pptx and
            // give the full 10.
            Ping(AnsCont("合并第1行的1-2列", "2").Replace("FileName=\"test.pptx\"", "FileName=\"test\""), out float score);
            Assert.Equal(10f, score);
        }
    }
}
