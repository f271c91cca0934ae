/*
 * Describes one exam set whose question files are missing: the question bank path, the set number,
 * a title built from that number, a Continue flag, and the list of missing files with their
 * question numbers.
 */
using System.Collections.Generic;
using System.Windows;

namespace Wellazo.Dratetra.Exams.UI.Models
{
    /// <summary>
    /// 丢失的文件
    /// </summary>
    public class LostFileModel : DependencyObject
    {
        /// <summary>
        /// 丢失的题目文件
        /// </summary>
        public class QuestionFileNames
        {
            /// <summary>
            /// 题号
            /// </summary>
            public int QuestionNo { get; set; }
            /// <summary>
            /// 文件名，不含后缀
            /// </summary>
            public string FileName { get; set; }
        }

        /// <summary>
        /// 题库的路径
        /// </summary>
        public string ExamPath { get; set; }

        public int SetNo { get; set; }


        /// <summary>
        /// Computed from SetNo on every read, so it stays in step when SetNo changes; for example,
        /// SetNo 3 gives 缺少文件_第3套.
        /// </summary>
        public string Title
        {
            get
            {
                return string.Format("缺少文件_第{0}套", SetNo);
            }
        }

        public bool Continue { get; set; }

        public IList<QuestionFileNames> Files { get; set; } = new List<QuestionFileNames>();
    }
}
