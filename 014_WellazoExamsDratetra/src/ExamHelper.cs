/*
 * Builds the folders where a student's exam files go and unpacks zip bytes into them. ExamPath
 * comes from the GlobalVar singleton and StudentPath adds the exam number. QuestionPath adds a
 * numbered subfolder only after SetUseQuestionNoPath has switched that on for the subject type.
 * That number comes from GetQuestionNo, which reads the context given to SetQuestionBankContext.
 * ExtractZip reads the archive twice, once to list its entries and once to write them out.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Wellazo.Data.Entity.Core;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccessEntityFramework;
namespace Wellazo.Exams.Dratetra
{
    public static class ExamHelper
    {
        #region ExamPath
        /// <summary>
        /// Must be called whenever the subject changes, because the flag stays set for all later
        /// path calls; only these five subject types get one subfolder per question.
        /// </summary>
        public static void SetUseQuestionNoPath(SubjectType subjectType)
        {
            UseQuestionNoPath =
                subjectType == SubjectType.DATAENTRY
                || subjectType == SubjectType.CADC
                || subjectType == SubjectType.NETOPERATION
                || subjectType == SubjectType.CGS
                || subjectType == SubjectType.CADCNUMBER;
        }

        /// <summary>
        /// GetQuestionNo reads the first Solutions row through this context, so it must be set
        /// before a path is built for a numbered subject type.
        /// </summary>
        static Wellazo.Exams.DataAccess.Contexts.ExamDbContext QuestionBankContext { get; set; }

        public static void SetQuestionBankContext(Wellazo.Exams.DataAccess.Contexts.ExamDbContext questionBankContext)
        {
            QuestionBankContext = questionBankContext;
        }

        public static bool UseQuestionNoPath { get; private set; }
        public static string ExamPath => GlobalVar.Instance().ExamPath;

        public static string StudentPath(Student student)
        {
            // A null student or an empty ExamNo falls back to Student.DefaultNo, so the result is
            // always a folder directly below ExamPath.
            return Path.Combine(ExamPath, ((student != null && !string.IsNullOrEmpty(student.ExamNo)) ? student.ExamNo : Student.DefaultNo)
                );
        }

        /// <summary>
        /// 计算指定试题编号，需要指定当前题目 <paramref name="q"/> 和当前题号  <paramref name="qno"/>
        /// </summary>
        /// <param name="q">题目</param>
        /// <param name="qno">当前题目的编号</param>
        public static int GetQuestionNo(Question q, int qno = 1)
        {
            // When SetQuestioNo already equals QuestionNo it is returned unchanged; otherwise it
            // is recomputed from the paper layout on each call and written back to the question.
            if (q.QuestionNo != q.SetQuestioNo)
            {
                var solution = QuestionBankContext.Solutions.FirstOrDefault();
                // Adds up Count for every question-type block, taken in Order, that comes before
                // the first block with the same subject and type. Example: blocks of 20 and 10
                // come first, so no is 30 and qno 1 gives 31; with no match, no is the sum of all
                // blocks.
                var qs = solution.SolutionQuestiontypes.OrderBy(o => o.Order);
                var no = 0;
                foreach (var item in qs)
                {
                    if (item.Subject.Id != q.Subject.Id || item.QuestionType.Id != q.QuestionType.Id)
                    {
                        no += item.Count;
                    }
                    else
                    {
                        break;
                    }
                }
                return q.SetQuestioNo = no + qno;
            }
            return q.SetQuestioNo;
        }

        /// <summary>
        /// 获得试题的存放路径
        /// </summary>
        /// <param name="student"></param>
        /// <param name="question"></param>
        /// <returns></returns>
        public static string QuestionPath(Student student, Question question)
        {
            // qno is fixed at 1, so a recomputed question lands in the first number of its block,
            // for example <student folder>\31.
            return UseQuestionNoPath ? Path.Combine(StudentPath(student), GetQuestionNo(question, 1).ToString()) : StudentPath(student);
        }

        public static string QuestionPath(string studentPath, Question question)
        {
            return UseQuestionNoPath ? Path.Combine(studentPath, GetQuestionNo(question, 1).ToString()) : studentPath;
        }
        #endregion ExamPath

        /// <summary>
        /// 解压文件到指定文件夹
        /// </summary>
        /// <param name="content"></param>
        /// <param name="path"></param>
        /// <returns>解压出的文件列表</returns>
        public static string[] ExtractZip(byte[] content, string path)
        {
            // Maps directory entry names to the attribute bits stored in the archive; a name that
            // appears twice makes Add throw.
            IDictionary<string, FileAttributes> dirs = new Dictionary<string, FileAttributes>();
            ICSharpCode.SharpZipLib.Zip.FastZip zipper = new ICSharpCode.SharpZipLib.Zip.FastZip
            {
                RestoreAttributesOnExtract = true,
                CreateEmptyDirectories = true,
                RestoreDateTimeOnExtract = true,
            };
            if (content == null) return new string[] { };
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            IList<string> extracts = new List<string>();
            //获取目录
            using (MemoryStream answerMemoryStream = new MemoryStream())
            {
                // Each pass loads its own copy of the bytes and rewinds it before the zip reader
                // starts.
                answerMemoryStream.Write(content, 0, content.Length);
                answerMemoryStream.Seek(0, SeekOrigin.Begin);

                using (ICSharpCode.SharpZipLib.Zip.ZipFile f = new ICSharpCode.SharpZipLib.Zip.ZipFile(answerMemoryStream))
                {
                    var item = f.GetEnumerator();
                    while (item.MoveNext())
                    {
                        var entry = (item.Current as ICSharpCode.SharpZipLib.Zip.ZipEntry);
                        if (entry.IsFile)
                            extracts.Add(entry.Name);
                        else if (entry.IsDirectory)
                        {
                            // Directory entries whose ExternalFileAttributes is -1 are skipped,
                            // and their folders keep the attributes that extraction gives them.
                            if (entry.IsDOSEntry && entry.ExternalFileAttributes != -1)
                            {
                                FileAttributes att = (FileAttributes)entry.ExternalFileAttributes;
                                dirs.Add(entry.Name, att);
                            }
                        }
                    }
                }
            }

            // 设置文件
            using (MemoryStream answerMemoryStream = new MemoryStream())
            {
                answerMemoryStream.Write(content, 0, content.Length);
                answerMemoryStream.Seek(0, SeekOrigin.Begin);
                try
                {
                    // Overwrite.Always replaces existing files without asking; errors are
                    // swallowed, so the returned names come from the listing, not from what
                    // reached disk.
                    zipper.ExtractZip(answerMemoryStream, path, ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, null, null, null, true, true, false);
                }
                catch
                {
                }
                // Attributes are applied after every file is written, so folder flags are in place
                // once extraction has finished.
                foreach (var item in dirs)
                {
                    new DirectoryInfo(Path.Combine(path, item.Key)).Attributes = item.Value;
                }
            }

            // Entry names as stored in the archive, relative to path; directories are left out.
            return extracts.ToArray();
        }
    }
}
