/*
 * Runs ProgPing on program answers in C, Java and Java compilation, and directly checks the C and
 * C++ readers' text normalisation. Point builds one weighted rule, and Grade puts the points in a
 * Group whose FileName and TestPath come from a file written by ProgReaderTests.WriteFile. Grade
 * only configures the grader, so each test calls Ping and then reads ShowErr or GradingMessage.
 * Scores are compared to three decimals.
 */
using System.IO;
using RalvaLin;
using RalvaLin.C;
using RalvaLin.CPlus;
using Xunit;

namespace Enterprise.Tests.Prog
{
    public class ProgPingTests
    {
        /// <summary>
        /// BeginFlag for the rules. SeqOfFind n takes the line after the nth marker.
        /// </summary>
        private const string Found = "/**********found**********/";

        // One score point: a MarkRuleGroup holding one MarkRule (weight, FindParams attributes, equal-compare with one Value).
        private static string Point(string wepType, int weight, string findAttrs, string value)
        {
            // The weight sets both the group's and the rule's FullScore. With IgnoreAllBlanks, "s
            // = 3.14 * r * r ;" in the source compares equal to "s=3.14*r*r;".
            return "<ScorePoint WepName='" + wepType + "' WepType='" + wepType + "'><ScorePointDesc>d</ScorePointDesc>"
                + "<MarkRuleGroup LogicOper='And' FullScore='" + weight + "'><MarkRule FullScore='" + weight + "'>"
                + "<FindParams " + findAttrs + "/><OperatorParam CaseSensitive='1' IgnoreAllBlanks='1' ValueType='0'>0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>v</ValueDesc></StdAnswer></MarkRule></MarkRuleGroup></ScorePoint>";
        }

        /// <summary>
        /// Returns the grader without running it, so each test calls Ping itself.
        /// </summary>
        private static ProgPing Grade(string answerFile, string points, float total)
        {
            var ping = new ProgPing
            {
                TestPath = Path.GetDirectoryName(answerFile),
                AnsCont = "<QuestItem><Group FileName='" + Path.GetFileName(answerFile) + "'>" + points + "</Group></QuestItem>",
                GetTotalScore = total,
                AllGM = true,
            };
            return ping;
        }

        [Fact]
        public void CAnswerScoresEachMarkedLineByItsWeight()
        {
            // The third standard answer is the marked line as written: the number-like "%.2f" in its
            // string must not be trimmed on the student's side only.
            string points = Point("C", 2, "BeginFlag='" + Found + "' SeqOfFind='1'", "s=3.14*r*r;")
                + Point("C", 3, "BeginFlag='" + Found + "' SeqOfFind='2'", "return s;")
                + Point("C", 5, "BeginFlag='" + Found + "' SeqOfFind='3'", "printf(\"%.2f\\n\", area(2));");
            // The first marker is in upper case yet counts as marker 1. Its line's "// fix"
            // comment is dropped before comparing.
            string src = "float area(float r)\n{\n  float s;\n/**********FOUND**********/\n  s = 3.14 * r * r ; // fix\n" + Found + "\n  return s;\n}\n"
                + "int main()\n{\n" + Found + "\n  printf(\"%.2f\\n\", area(2));\n}\n";
            var right = Grade(ProgReaderTests.WriteFile("area.c", src), points, 10);
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            // Removing "* r" breaks only the first point, weight 2, so the score falls from 10 to
            // 8.
            var wrong = Grade(ProgReaderTests.WriteFile("area.c", src.Replace("3.14 * r * r", "3.14 * r")), points, 10);
            Assert.Equal(8f, wrong.Ping(), 3);
            Assert.Contains("第 1 组第 1 个评分点", wrong.ShowErr);
            Assert.Contains("考生答案：s=3.14*r;", wrong.GradingMessage);
        }

        [Fact]
        public void JavaAnswerIsGradedRightAndWrong()
        {
            string points = Point("Java", 1, "BeginFlag='" + Found + "' SeqOfFind='1' FileEncoding='UTF8'", "System.out.println(\"sum=\"+sum);");
            string src = "public class Sum {\n  public static void main(String[] a) {\n    int sum = 3;\n" + Found + "\n    System.out.println(\"sum=\" + sum);\n  }\n}\n";
            Assert.Equal(5f, Grade(ProgReaderTests.WriteFile("Sum.java", src), points, 5).Ping(), 3);
            // Printing sum alone misses the only point, which is worth all 5.
            var wrong = Grade(ProgReaderTests.WriteFile("Sum.java", src.Replace("\"sum=\" + sum", "sum")), points, 5);
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("错误：0分", wrong.GradingMessage);
        }

        [Fact]
        public void JavaCompileRuleScoresOnlyASourceThatCompiles()
        {
            // javac leaves KsAnswerTxt unset on success, so the rule's standard answer is the empty text.
            string points = Point("JavaCompile", 1, "CompilerExe='javac' JavaClassFileName='Hello.class'", "");
            // A source that compiles earns all 4. The broken one gets 0 and a compile-failure
            // error.
            Assert.Equal(4f, Grade(ProgReaderTests.WriteFile("Hello.java", "public class Hello { public static void main(String[] a) { } }\n"), points, 4).Ping(), 3);
            var bad = Grade(ProgReaderTests.WriteFile("Hello.java", "public class Hello { int x = ; }\n"), points, 4);
            Assert.Equal(0f, bad.Ping(), 3);
            Assert.Contains("编译失败.", bad.ShowErr);
        }

        [Fact]
        public void NumberNormalisationKeepsALeadingDecimal()
        {
            Assert.Equal("3.14*r*r", new ProgTextFindParamOfC().FormatKsAnswerBySubject("3.14*r*r"));
            // ".25" after an operator gains a leading 0 to become "0.25", and in the next line
            // "00.500" becomes "0.5". The "%.1f" inside a string and the '.' character literal are
            // left as they are.
            Assert.Equal("1.5+0.25", new ProgTextFindParamOfCPlus().FormatKsAnswerBySubject("1.5+.25"));
            Assert.Equal("cout<<\"%.1f\"<<'.'<<0.5;", new ProgTextFindParamOfCPlus().FormatKsAnswerBySubject("cout<<\"%.1f\"<<'.'<<00.500;"));
            // A dot that starts the text keeps the digits after it, and a lone dot is kept.
            Assert.Equal(".5", new ProgTextFindParamOfC().FormatKsAnswerBySubject(".5"));
            Assert.Equal(".", new ProgTextFindParamOfCPlus().FormatKsAnswerBySubject("."));
        }

        [Fact]
        public void NewlineAndNullCharacterLiteralsAreWrittenAsTheirEquivalents()
        {
            // '\n' becomes "\n" as endl does, and '\0' becomes 0 as NULL does, each in the same length.
            Assert.Equal("putchar(\"\\n\");c=0   ;", new ProgTextFindParamOfC().ReplaceSpecialChar("putchar('\\n');c='\\0';"));
            // Each replacement keeps the text's length. '\n' (4 characters) becomes "\n" (4). '\0'
            // (4) becomes 0 plus 3 spaces. std::endl (9) becomes "\n" plus 5 spaces.
            Assert.Equal("cout<<\"\\n\"<<\"\\n\"     ;", new ProgTextFindParamOfCPlus().ReplaceSpecialChar("cout<<'\\n'<<std::endl;"));
        }
    }
}
