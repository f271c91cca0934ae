using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Wellazo.Collections;
using Wellazo.Collections.Trees;
using Wellazo.DesignPatterns;
using Wellazo.Exams.Dratetra;
using Wellazo.Windows.Forms;
using Wellazo.Dratetra.Exams.UI.UserControls;

namespace Wellazo.Exams.Dratetra
{
    public class ExciseModeFrm : Form
    {
        private System.Windows.Forms.Panel PanelModel;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private Wellazo.Dratetra.Exams.UI.UserControls.UCChoiceQuestion ucChoiceQuestion1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 属性：练习次数
        /// </summary>
        private int ExciseCount { get; set; }
        /// <summary>
        /// 当前按钮
        /// </summary>
        private Button CurrentButton { get; set; }
        /// <summary>
        /// 包含试题类型列表
        /// </summary>
        public System.Collections.Generic.IList<DataAccess.QuestionType> QuestionTypes { get; set; }
        /// <summary>
        /// 节点或者试卷
        /// </summary>
        public Collections.Trees.TreeNode<DataAccess.Knowledge> Node { get; set; }
        /// <summary>
        /// 练习的科目
        /// </summary>
        public DataAccess.Subject Subject { get; set; }
        public ExciseModeFrm()
        {
            InitializeComponent();
            ucChoiceQuestion1.OnStartExam += BtnStart_Click;
            ucChoiceQuestion1.OnClosed += UcChoiceQuestion1_OnClosed;

        }

        private void UcChoiceQuestion1_OnClosed(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SetMode_Load(object sender, System.EventArgs e)
        {
            this.ucChoiceQuestion1.Knowledge = this.Subject.Name + " " + Node.Value.Name;
            var qtids = QuestionTypes.Select(o => o.OldCode).ToList();
            this.ucChoiceQuestion1.HasDoCount = Node.Value.TotalExcisedCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value);
            this.ucChoiceQuestion1.UnDoCount = Node.Value.TotalCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value) - this.ucChoiceQuestion1.HasDoCount;
            this.ucChoiceQuestion1.ErrorCount = Node.Value.TotalErrorCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value);
        }

        private void BtnStart_Click(object sender, System.EventArgs e)
        {
            var ids = new Tree<DataAccess.Knowledge>(Node).DepthFirstTraversal().Select(o => o.Value.Id).ToList();
            var questionids = QuestionTypes.Select(o => o.OldCode).ToList();
            var o_Questions = Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().DbContext.Questions.Where(o =>
                ids.Contains(o.Knowledge.Id) && questionids.Contains(o.QuestionType.OldCode)).OrderBy(o => o.SourceNo);
            var qs = ucChoiceQuestion1.Mode == ChoiceQuestionMode.Done
                ? o_Questions.Where(o => o.ExtractionTimes > 0)
                : (ucChoiceQuestion1.Mode == ChoiceQuestionMode.NoDone
                    ? o_Questions.Where(o => o.ExtractionTimes == 0)
                    : o_Questions.Where(o => o.ErrorTimes > 0));
            var ec = new Wellazo.Dratetra.Exams.Clients.ExamContext()
            {
                ExamMode = ExamMode.Exercise,
                IsTimeLimited = false,
                 PaperSolution = Singleton<GlobalVar>.Instance<Wellazo.Dratetra.Exams.Clients.ClientGlobalVar>().PaperSolution
            };
            
            foreach (var question in qs)
            {
                ec.Questions.Add(question.QuestionType, question);
            }
             var ks = qs.ToGroupDictionary(o => o.QuestionType, o => o);
            
            if(ks.Count == 0)
            {
                MessageBox.Show("没有试题。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            { 
            var fqa = new UI.Forms.FrmQuestionWithoutAttachment(qs.ToGroupDictionary(o=>o.QuestionType, o=>o), ec, true);
            this.ShowNext(fqa, true);
                var qtids = QuestionTypes.Select(o => o.OldCode).ToList();
                this.ucChoiceQuestion1.HasDoCount = Node.Value.TotalExcisedCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value);
                this.ucChoiceQuestion1.UnDoCount = Node.Value.TotalCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value)- this.ucChoiceQuestion1.HasDoCount;
                this.ucChoiceQuestion1.ErrorCount = Node.Value.TotalErrorCount.Where(o => qtids.Contains(o.Key.OldCode)).Sum(o => o.Value);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelModel = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.ucChoiceQuestion1 = new Wellazo.Dratetra.Exams.UI.UserControls.UCChoiceQuestion();
            this.PanelModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelModel
            // 
            this.PanelModel.BackColor = System.Drawing.Color.Transparent;
            this.PanelModel.Controls.Add(this.elementHost1);
            this.PanelModel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelModel.Location = new System.Drawing.Point(0, 0);
            this.PanelModel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PanelModel.Name = "PanelModel";
            this.PanelModel.Size = new System.Drawing.Size(1050, 525);
            this.PanelModel.TabIndex = 1;
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(1050, 525);
            this.elementHost1.TabIndex = 7;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.ucChoiceQuestion1;
            // 
            // ExciseModeFrm
            //             
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1050, 525);
            this.Controls.Add(this.PanelModel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "ExciseModeFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择练习试题";
            this.Load += new System.EventHandler(this.SetMode_Load);
            this.PanelModel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
