using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wellazo.Exams.DataAccess
{
    /// <summary>
    /// 题型。
    /// </summary>
    public class QuestionType : IQuestionType
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// 题型编号。
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// 旧编码，界面据此区分题型（"0" 选择题，"1" 填空题，其余为操作题等）。
        /// </summary>
        public string OldCode { get; set; }

        /// <summary>
        /// 是否操作题。
        /// </summary>
        public bool IsOperationType { get; set; }

        /// <summary>
        /// 操作题启动按钮的文字。
        /// </summary>
        public string ExamStartButtomText { get; set; }

        /// <summary>
        /// 操作题启动的程序。
        /// </summary>
        public string ExeFileName { get; set; }

        /// <summary>
        /// 图标因科目而不同。
        /// </summary>
        public bool DifferentBySubjet { get; set; }

        /// <summary>
        /// 难度。
        /// </summary>
        public int Difficulty { get; set; }

        /// <summary>
        /// 搜索时是否选中（界面状态，不存库）：每个题型都搜索，直到搜索设置取消勾选。
        /// </summary>
        [NotMapped]
        public bool IsChecked { get; set; } = true;

        public int Order { get; set; }
    }
}
