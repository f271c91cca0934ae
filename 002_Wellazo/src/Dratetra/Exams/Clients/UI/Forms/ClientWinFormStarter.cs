using System;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.DesignPatterns;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Windows.Forms;
using Wellazo.Dratetra.Exams.UI;

namespace Wellazo.Dratetra.Exams.Clients.UI.Forms
{
    /// <summary>
    /// 客户端打开练习窗体的方式（App 启动时设为 WinFormStartHelper.WinFormStarter）。
    /// </summary>
    public class ClientWinFormStarter : IWinFormStarter
    {
        private ClientGlobalVar GlobalVar => Singleton<Wellazo.Exams.Dratetra.GlobalVar>.Instance<ClientGlobalVar>();

        public void StartAction(Action action)
        {
            action();
        }

        /// <summary>
        /// 专项练习：只有这一题型的不计时练习卷，在 GeneralExamForm 里作答。
        /// </summary>
        public Form StartSpeicalExamFormWithQuestionType(GroupDictionary<QuestionType, Question> questions, int setNo)
        {
            var context = NewContext(questions, ExamMode.Tutorial);
            // SetNo is set only after NewContext has already called StartExam on this context.
            context.SetNo = setNo;
            return new GeneralExamForm(GlobalVar.PaperSolution, context);
        }

        public Form StartFrmQuestionWithoutAttachment(GroupDictionary<QuestionType, Question> questions, ExamMode mode, bool showScore)
        {
            // NewContext also makes this context the global ExamContext, replacing the one in use
            // before.
            return new FrmQuestionWithoutAttachment(questions, NewContext(questions, mode), showScore);
        }

        /// <summary>
        /// 编辑试题的笔记，改动后保存到题库。
        /// </summary>
        public void StartNoteForm(Question question)
        {
            using (var form = new NoteFrm(question.Note))
            {
                form.ShowTopDialog();
                // The database is written only when the note was changed, so closing unchanged
                // saves nothing.
                if (form.IsModified)
                {
                    question.Note = form.Note;
                    GlobalVar.DbContext.SaveChanges();
                }
            }
        }

        private ExamContext NewContext(GroupDictionary<QuestionType, Question> questions, ExamMode mode)
        {
            var context = new ExamContext
            {
                ExamMode = mode,
                IsTimeLimited = false,
                PaperSolution = GlobalVar.PaperSolution,
                QuestionBank = GlobalVar.QuestionBank,
                ExamStudent = GlobalVar.Student,
                // 只有一个题型的练习按题记分（提交时带上题型），不作为整卷记录。
                QuestionType = questions.Count == 1 ? questions.Keys.First() : null,
            };
            // Every call replaces GlobalVar.ExamContext, so only the most recently opened practice
            // is the current one.
            GlobalVar.ExamContext = context;
            // 与 LoginWindow.Main_OnStartExam 相同的顺序：初始化试卷，放入试题，开始计时。
            context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
            // Questions are assigned after InitliazePaper and before StartExam, so the paper is
            // set up before the questions are present.
            context.Questions = questions;
            context.StartExam();
            return context;
        }
    }
}
