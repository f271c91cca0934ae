using System.Diagnostics;
using Wellazo.Exams;
using Wellazo.Exams.Dratetra;

namespace Wellazo.Dratetra.Exams.UI
{
    public static class ExamPathHelper
    {
        /// <summary>
        /// 打开考生文件夹。
        /// </summary>
        public static void OpenExamPath(Student student)
        {
            // Starting a folder path this way opens it in the system's file browser.
            Process.Start(ExamHelper.StudentPath(student));
        }
    }
}
