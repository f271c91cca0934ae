/*
 * Checks the readers that pull a student's answer out of a source file. WriteFile puts each source
 * in its own temp folder. Each reader is configured with begin and end markers and a SeqOfFind,
 * and then GetKsAnswer(path) returns an answer whose KsAnswerTxt the tests compare. The C and C++
 * readers strip comments and blanks and normalise numbers. The Java reader keeps inner blanks. The
 * compile reader runs javac and reports "false" with a description on failure.
 */
using System.IO;
using RalvaLin.C;
using RalvaLin.CPlus;
using RalvaLin.Java;
using Xunit;

namespace Enterprise.Tests.Prog
{
    public class ProgReaderTests
    {
        private const string Found = "/**********found**********/";

        /// <summary>
        /// Each call uses a new folder, so two files with the same name, such as Hello.java, don't
        /// overwrite each other. Returns the full file path.
        /// </summary>
        internal static string WriteFile(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "prog-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void CAnswerIsTheMarkedLineWithoutComments()
        {
            // The first marker has nine stars and "Found" capitalised, yet it counts as marker 1.
            // Only the line after it is taken, so "a = 00.500 ; // fix me" gives "a=0.5;" and "b =
            // 2;" is left out.
            string path = WriteFile("a.c", "#include <stdio.h>\nint main()\n{\n  int a;\n/*********Found**********/\n  a = 00.500 ; // fix me\n  b = 2;\n" + Found + "\n  printf(\"%d\\n\", a);\n  return 0;\n}\n");
            var reader = new ProgTextFindParamOfC { BeginFlag = Found, EndFlag = "", SeqOfFind = 1 };
            Assert.Equal("a=0.5;", reader.GetKsAnswer(path).KsAnswerTxt);
            reader.SeqOfFind = 2;
            Assert.Equal("printf(\"%d\\n\",a);", reader.GetKsAnswer(path).KsAnswerTxt);
        }

        [Fact]
        public void QuotedTextKeysOfManySectionsStayApart()
        {
            // Section 1 holds 12 quoted strings, section 11 two: their placeholders must not clash.
            string src = "@begin x=\"1\"+\"2\"+\"3\"+\"4\"+\"5\"+\"6\"+\"7\"+\"8\"+\"9\"+\"10\"+\"11\"+\"12\"; @end\n";
            // Sections 2 to 10 hold "y;", which makes the z section the 11th.
            for (int i = 2; i <= 10; i++)
            {
                src += "@begin y; @end\n";
            }
            string path = WriteFile("a.cpp", src + "@begin z=\"a\"+\"b\"; @end\n");
            var reader = new ProgTextFindParamOfCPlus { BeginFlag = "@begin", EndFlag = "@end", SeqOfFind = 11 };
            Assert.Equal("z=\"a\"+\"b\";", reader.GetKsAnswer(path).KsAnswerTxt);
        }

        [Fact]
        public void JavaAnswerIsTheMarkedLine()
        {
            string path = WriteFile("A.java", "public class A {\n  public static void main(String[] args) {\n" + Found + "\n    System.out.println(\"done\" ); /* note */\n  }\n}\n");
            var reader = new ProgTextFindParamOfJava { BeginFlag = Found, EndFlag = "", SeqOfFind = 1, FileEncoding = "UTF8" };
            // Only the indentation and the trailing block comment are removed. The blank before
            // ")" stays, unlike in the C reader.
            Assert.Equal("System.out.println(\"done\" );", reader.GetKsAnswer(path).KsAnswerTxt);
        }

        [Fact]
        public void FileCompareIgnoresSpacesAndCase()
        {
            // Equal code that differs only in spaces gives the text "True", not a bool.
            Assert.Equal("True", new RalvaLin.Utils.ProgPublicParser().FileCompare("int a = 1;", "int a=1;", null));
        }

        [Fact]
        public void JavaCompileFailsOnlyForBrokenSource()
        {
            var reader = new ProgCompileOutputScoringOfJava { CompilerExe = "javac", CompileOptions = "", JavaClassFileName = "Hello.class" };
            string good = WriteFile("Hello.java", "public class Hello { public static void main(String[] a) { } }\n");
            // A successful compile doesn't give "false", and the class file is written next to the
            // source.
            Assert.NotEqual("false", reader.GetKsAnswer(good).KsAnswerTxt);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(good), "Hello.class")));
            string bad = WriteFile("Hello.java", "public class Hello { int x = ; }\n");
            var answer = reader.GetKsAnswer(bad);
            Assert.Equal("false", answer.KsAnswerTxt);
            Assert.Equal("编译失败.", answer.KsAnswerDescription);
        }
    }
}
