using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exam.Configuration;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Xunit;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// Every test in this collection shares the one GlobalVar and the settings of ExamHelper. xunit
    /// runs the tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection("Client")]
    public class ClientTests
    {
        /// <summary>
        /// The program creates the shared GlobalVar as the client's ClientGlobalVar before anything else reads it.
        /// </summary>
        private static ClientGlobalVar Global(string examPath = null)
        {
            // The first call creates the object as a ClientGlobalVar. Later calls return that same
            // object, so its ExamPath is replaced on each call.
            var global = Singleton<GlobalVar>.Instance<ClientGlobalVar>();
            global.ExamPath = examPath ?? Path.Combine(Path.GetTempPath(), "wexam-" + Path.GetRandomFileName());
            return global;
        }

        private static byte[] Zip(params string[] names)
        {
            var ms = new MemoryStream();
            // IsStreamOwner = false leaves ms open after the zip stream is disposed. Disposing it
            // writes the end of the archive, so ToArray must come after the using block.
            using (var zip = new ZipOutputStream(ms) { IsStreamOwner = false })
            {
                foreach (var name in names)
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    var bytes = Encoding.UTF8.GetBytes("content of " + name);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            return ms.ToArray();
        }

        [Fact]
        public void GlobalVarIsOneObjectInEveryWayTheCodeReachesIt()
        {
            var global = Global();
            Assert.Same(global, Singleton<GlobalVar>.Instance<ClientGlobalVar>());
            Assert.Same(global, GlobalVar.Instance<ClientGlobalVar>());
            Assert.Same(global, GlobalVar.Instance());
            Assert.Same(global, Singleton<GlobalVar>.Instance());
            Assert.Same(global, Singleton<GlobalVar>.Instance<GlobalVar>());
            // The exam folder set on GlobalVar is the one ExamHelper builds paths from.
            Assert.Equal(global.ExamPath, ExamHelper.ExamPath);
        }

        [Fact]
        public void CustomConfigReadsTheServerListFromTheClientAppConfig()
        {
            // The client's App.config (015), opened as App.app_Startup opens its own.
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Path.GetDirectoryName(typeof(ClientTests).Assembly.Location), "Client", "client.config") };
            var configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var customSection = configuration.GetSection("customConfig") as CustomInfoConfiguration;

            Assert.Equal(1, customSection.Servers.Count);
            Assert.Equal("127.0.0.1:7000", customSection.Servers.Cast<ServerConfigurationElement>().First().Url);
            Assert.False(string.IsNullOrEmpty(customSection.Title));
            // A button whose element is missing stays hidden (OperationQuestionMenu, the practice page); the client
            // shows those whose function works.
            Assert.All(new[] { customSection.BtnNote, customSection.BtnCollection, customSection.OneQuestionGrade, customSection.ExamResource, customSection.CustomServices }, o => Assert.True(o.IsShow));
            Assert.False(customSection.BtnHelper.IsShow);
            Assert.False(customSection.TutorialVideo.IsShow);
        }

        [Fact]
        public void ExamHelperBuildsStudentAndQuestionFolders()
        {
            var global = Global();
            var student = new Student { ExamNo = "2401010001" };
            var question = new Question { QuestionNo = 3, SetQuestioNo = 3 };

            Assert.Equal(Path.Combine(global.ExamPath, "2401010001"), ExamHelper.StudentPath(student));
            // A student without an exam number gets the Student.DefaultNo folder.
            Assert.Equal(Path.Combine(global.ExamPath, Student.DefaultNo), ExamHelper.StudentPath(new Student()));

            // Subjects that keep each question in a numbered folder under the student folder.
            ExamHelper.SetUseQuestionNoPath(SubjectType.CADC);
            Assert.Equal(Path.Combine(global.ExamPath, "2401010001", "3"), ExamHelper.QuestionPath(student, question));
            // -1 is not a subject, so the numbered question folder is turned off again. This
            // setting stays in ExamHelper across tests.
            ExamHelper.SetUseQuestionNoPath((SubjectType)(-1));
            Assert.Equal(Path.Combine(global.ExamPath, "2401010001"), ExamHelper.QuestionPath(student, question));
        }

        [Fact]
        public void QuestionHelperUnpacksTheQuestionZipIntoTheQuestionFolder()
        {
            Global();
            ExamHelper.SetUseQuestionNoPath(SubjectType.CADC);
            var question = new Question { QuestionNo = 2, SetQuestioNo = 2, SourceNo = "101H00202", SourceAttach = Zip("Web/index.htm", "doc1.docx"), AnswerAttach = Zip("answer.docx") };
            var path = ExamHelper.QuestionPath(new Student { ExamNo = "2401010002" }, question);

            var files = QuestionHelper.ExtractZip(question, path);

            // The entry names come back as stored, with '/' separators. Web/index.htm lands in a
            // Web subfolder.
            Assert.Equal(new[] { "Web/index.htm", "doc1.docx" }, files);
            Assert.Equal("content of Web/index.htm", File.ReadAllText(Path.Combine(path, "Web", "index.htm")));
            Assert.True(File.Exists(Path.Combine(path, "doc1.docx")));
            // By default only SourceAttach is unpacked. AnswerAttach is unpacked only when the
            // third argument is false, as below.
            Assert.False(File.Exists(Path.Combine(path, "answer.docx")));

            Assert.Equal(new[] { "answer.docx" }, QuestionHelper.ExtractZip(question, path, false));
            Assert.True(File.Exists(Path.Combine(path, "answer.docx")));
        }

        [Fact]
        public void ExamHelperUnpacksAZipIntoTheStudentFolder()
        {
            Global();
            var path = ExamHelper.StudentPath(new Student { ExamNo = "2401010003" });

            Assert.Equal(new[] { "sub/a.txt" }, ExamHelper.ExtractZip(Zip("sub/a.txt"), path));
            Assert.Equal("content of sub/a.txt", File.ReadAllText(Path.Combine(path, "sub", "a.txt")));
            // No archive: nothing is listed and no folder is made.
            Assert.Empty(ExamHelper.ExtractZip(null, path + "-none"));
            // A null archive gives an empty list, not null.
            Assert.False(Directory.Exists(path + "-none"));
        }
    }
}
