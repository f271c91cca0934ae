using System;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Attributes;
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.UI.Forms;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.Communications.Protocols;
using Wellazo.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    /// <summary>
    /// 考试登录：向服务器登录当前考生的考试，抽取试卷，解压试题素材，开始计时，打开考试窗口。
    /// 服务器拒绝时显示它的说明并关闭。
    /// </summary>
    public partial class FrmLogin : Form
    {
        private PaperSolution Solution { get; }

        /// <summary>
        /// Looked up through the shared singleton on every access, so it always reflects the
        /// current global state.
        /// </summary>
        private ClientGlobalVar GlobalVar => Singleton<GlobalVar>.Instance<ClientGlobalVar>();

        public FrmLogin(PaperSolution solution)
        {
            InitializeComponent();
            Solution = solution;
            // Student may be null here; the label then shows an empty name and exam number.
            lblStudent.Text = $"考生：{GlobalVar.Student?.Name}    准考证号：{GlobalVar.Student?.ExamNo}";
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs once the form is visible. Login closes this form on every path.
            Login();
        }

        private void Login()
        {
            var student = GlobalVar.Student;
            var response = GlobalVar.CommunicationHelper.StartExam(student.CurrentExamId);
            // The server must answer Done before any paper is drawn. A null response is treated
            // like a refusal.
            if (response == null || response.Result != ResponseResult.Done)
            {
                MessageBox.Show(response?.Result.ToString2() ?? "服务器未作出正确的响应，无法开始考试。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            var context = new Wellazo.Dratetra.Exams.Clients.ExamContext
            {
                ExamMode = ExamMode.Exam,
                ExamStudent = student,
                QuestionBank = GlobalVar.QuestionBank,
                // 交卷时发给服务器的考生编号，与心跳的 StudentNo 相同。
                Id = $"{student.BatchNo}-{student.ExamNo}",
                IsTimeLimited = true,
            };
            // Published before InitliazePaper, so GlobalVar.ExamContext already points at this
            // exam even if drawing the paper fails.
            GlobalVar.ExamContext = context;
            context.InitliazePaper(noShuffleOptions: false, localUnAnsweredQuestion: true);
            // 打开题库并抽取试卷，时长取自试卷方案。
            if (!context.InitliazeDbConext().Result)
            {
                MessageBox.Show("无法抽取试卷，请联系监考老师。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // 正式考试的 GeneralExamForm 不解压：先给试卷编号并解压操作题的素材。
            context.ExtractQuestionFiles();
            // The clock starts only after extraction, so unpacking the files is not counted
            // against the candidate's time.
            context.StartExam();
            // 模式显示：考试窗口关闭后本窗口才关闭，打开它的 LoginWindow 一直等到考试结束。
            this.ShowNext(ExamForm(context), showParentOnClosed: false, modal: true);
            Close();
        }

        /// <summary>
        /// 有附件题型的试卷在 GeneralExamForm 里作答，其余只有选择题。
        /// </summary>
        private Form ExamForm(Wellazo.Dratetra.Exams.Clients.ExamContext context)
        {
            // A single attachment question type in the solution sends the whole paper to
            // GeneralExamForm.
            if (Solution.WithAttachmentQuestionType.Any())
                return new GeneralExamForm(Solution, context);
            return new FrmQuestionWithoutAttachment(context.Questions, context, GlobalVar.ShowScore);
        }
    }
}
