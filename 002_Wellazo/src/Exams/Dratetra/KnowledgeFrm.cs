/*
 * Shows a knowledge-point tree and opens an exercise-mode dialog for a clicked node.
 * InitliazeKnowledgeForm creates one hidden instance, kept in FrmKnowledgeInstance, whose tree is
 * loaded from the database context's first solution. ShowDialog(questionTypes) then narrows the
 * tree to the subjects of the given types before showing it modally.
 */
using Wellazo.DesignPatterns;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra.UserControls;
using Wellazo.Dratetra.Exams.Clients;
using Wellazo.Dratetra.Exams.UI.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra
{
    public partial class KnowledgeFrm : Form
    {
        /// <summary>
        /// Context given to the constructor; the parameterless PrevLoad does nothing when it is
        /// null.
        /// </summary>
        private ExamDbContext DbContext { get; set; }

        public KnowledgeFrm(ExamDbContext dbcontext)
        {
            this.DbContext = dbcontext;
            InitializeComponent();
            knowledgeTree.NodeClick += KnowledgeTree_NodeClick;
        }

        private void KnowledgeFrm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the tree from the global knowledge trees for the first non-operation question
        /// type in the global paper solution, and returns without change when there is none.
        /// </summary>
        public void PrevLoad()
        {
            if (DbContext != null)
            {
                var questiontypes = Singleton<GlobalVar>.Instance<ClientGlobalVar>().PaperSolution.SolutionQuestiontypes.FirstOrDefault(o => !o.QuestionType.IsOperationType)?.QuestionType;
                if (questiontypes == null)
                    return;
                //通过数据库的方式,在知识点表里面取出所有的数据.
                knowledgeTree.InitliazeTree(Singleton<GlobalVar>.Instance<ClientGlobalVar>().KnowledgeTrees, new QuestionType[] { questiontypes });
            }
        }

        private void knowledgeTree1_Load(object sender, EventArgs e)
        {

        }


        private IDictionary<Subject, Collections.Trees.Tree<Knowledge>> KnowledgeTrees { get; set; }

        /// <summary>
        /// Hides the parent form, or this form when there is none, and opens the exercise dialog
        /// with the clicked node, its subject and the selected types.
        /// </summary>
        private void KnowledgeTree_NodeClick(object sender, Wellazo.EventArgs<TreeViewItem> e)
        {
            ExciseModeFrm excsieFrm = new ExciseModeFrm();
            excsieFrm.Node = e.Argument.Node;
            excsieFrm.Subject = e.Argument.Subject;
            excsieFrm.QuestionTypes = e.Argument.SelectQuestionTypes;
            (this.ParentForm ?? this).Hide();
            excsieFrm.ShowDialog();
        }

        /// <summary>
        /// 加载知识点树
        /// </summary>
        /// <param name="questionTypes"></param>
        public void PrevLoad(QuestionType[] questionTypes)
        {
            // Builds the trees from the context's first solution; this line runs before the null
            // check below, so this overload needs a non-null context.
            KnowledgeTrees = Knowledge.KnowledgeTree(DbContext, this.DbContext.Solutions.First());

            if (DbContext != null)
            {
                //通过数据库的方式,在知识点表里面取出所有的数据.
                knowledgeTree.InitliazeTree(KnowledgeTrees, questionTypes);
            }

        }

        /// <summary>
        /// 知识点展示框
        /// </summary>
        public static KnowledgeFrm FrmKnowledgeInstance { get; set; }

        /// <summary>
        /// Creates the instance only once; later calls return without using their arguments while
        /// an instance exists.
        /// </summary>
        public static void InitliazeKnowledgeForm(Wellazo.Exams.DataAccess.Contexts.ExamDbContext dbContext, QuestionType[] questionTypes)
        {
            if (FrmKnowledgeInstance == null)
            {
                FrmKnowledgeInstance = new KnowledgeFrm(dbContext);
                FrmKnowledgeInstance.Visible = false;
                FrmKnowledgeInstance.PrevLoad(questionTypes);
            }
        }

        /// <summary>
        /// Takes the subjects of the first solution's entries whose question type id is among the
        /// given ones, updates the tree with them and shows the form modally. Example: types with
        /// ids 3 and 5 keep only the subjects of the entries for types 3 and 5.
        /// </summary>
        public DialogResult ShowDialog(QuestionType[] questionTypes)
        {
            var qids = questionTypes.Select(o => o.Id);
            var subjects = DbContext.Solutions.First().SolutionQuestiontypes.Where(o => qids.Contains(o.QuestionType.Id)).Select(o => o.Subject).ToArray();
            this.knowledgeTree.UpdateTree(subjects, questionTypes);
            return this.ShowDialog();
        }
    }
}
