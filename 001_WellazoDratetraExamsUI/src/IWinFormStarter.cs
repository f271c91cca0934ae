using System;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Dratetra.Exams.UI
{
    /// <summary>
    /// 打开练习用的 WinForms 窗体。
    /// </summary>
    public interface IWinFormStarter
    {
        /// <summary>
        /// 执行界面上的一个操作。
        /// </summary>
        void StartAction(Action action);

        /// <summary>
        /// 专项练习：一个操作题型的第 <paramref name="setNo"/> 套题。
        /// </summary>
        Form StartSpeicalExamFormWithQuestionType(GroupDictionary<QuestionType, Question> questions, int setNo);

        /// <summary>
        /// 不带附件（选择题）的练习窗体。
        /// </summary>
        Form StartFrmQuestionWithoutAttachment(GroupDictionary<QuestionType, Question> questions, ExamMode mode, bool showScore);

        /// <summary>
        /// 编辑试题笔记。
        /// </summary>
        void StartNoteForm(Question question);
    }
}
