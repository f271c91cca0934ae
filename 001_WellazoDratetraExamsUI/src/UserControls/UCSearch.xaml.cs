/*
 * Searches question titles for a keyword and previews the chosen result. SearchQuestion takes the
 * checked question types from ExamDbContext, renders each question's RTF title into a hidden
 * RichTextBox to get plain text, and lists every title containing the keyword, numbered across
 * types. Selecting a result loads its title into the preview box and, for objective questions,
 * appends lettered options, the answer letter and the analysis. The question-type lists load
 * lazily on the first search or settings click, so ExamDbContext must be set before either runs;
 * collecting a question saves through that same context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;

using Wellazo.Exams.DataAccess;
using Wellazo.Exams;
using System.Data.Entity;

using static Wellazo.Dratetra.Exams.UI.WinFormStartHelper;
using System.Data;
using System.IO;
using Exam.UI;
using Wellazo.Exams.DataAccess.Contexts;
using Wellazo.Exams.Dratetra;
using Wellazo.Dratetra.Exams.UI.Windows;

namespace Wellazo.Dratetra.Exams.UI.UserControls
{
    /// <summary>
    /// UCSearch.xaml 的交互逻辑
    /// </summary>
    public partial class UCSearch : UserControl
    {
        public ExamDbContext ExamDbContext { get; set; }

        #region 事件
        public event EventHandler<RoutedEventArgs> OnChartClick;

        public event EventHandler OnNoteClick;

        public event EventHandler OnMyCollectionClick;
        #endregion

        /// <summary>
        /// Off-screen box used to turn RTF titles into plain text during a search; one instance is
        /// reused for every question.
        /// </summary>
        private RichTextBox RichTextBox { get; set; } = new RichTextBox();

        #region 选择题答案
        /// <summary>
        /// Maps stored answer codes to letters, e.g. "4" gives "C"; an Answer outside these four
        /// keys makes the preview lookup throw KeyNotFoundException.
        /// </summary>
        private IDictionary<string, string> ChoiceAnswer { get; } = new Dictionary<string, string>() { { "1", "A" }, { "2", "B" }, { "4", "C" }, { "8", "D" } };
        #endregion

        public UCSearch()
        {
            InitializeComponent();
        }

        public Boolean ShowExpriseDate
        {
            set
            {
            }
        }

        public Boolean ShowLogo
        {
            set
            {
            }
        }

        /// <summary>
        /// 加密模块
        /// </summary>
        public IEncryptModuleEntry<Wellazo.Exams.DataAccess.Contexts.ExamDbContext> EncryptModule
        {
            get;
            set;
        }

        #region 收藏按钮点击事件
        /// <summary>
        /// 收藏考试按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, or a selection without a question, the click does nothing.
            var question = (this.lstSearchResult.SelectedItem as QuestionSearchResult)?.Question;
            if (question != null)
            {
                question.Collected = true;
                // Saving through the shared context also commits any other pending changes it
                // tracks.
                this.ExamDbContext.SaveChanges();
                MessageBox.Show("收藏成功");
            }
        }
        #endregion

        #region 笔记按钮点击事件
        /// <summary>
        /// 笔记按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNote_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnNoteClick != null)
                this.OnNoteClick(sender, e);
        }
        #endregion

        #region 正测命中题按钮点击事件
        /// <summary>
        /// 正测命中题按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCharts_Click(object sender, RoutedEventArgs e)
        {
            if (this.OnChartClick != null)
                this.OnChartClick(sender, e);
        }
        #endregion

        #region RTF::字符串转换

        public static void LoadFromRTF(RichTextBox richTextBox, string rtf)
        {
            // Null or empty RTF throws ArgumentNullException, so callers need a non-empty title;
            // during a search one empty title ends the whole search.
            if (String.IsNullOrEmpty(rtf))
            {
                throw new ArgumentNullException();
            }

            // The range spans the whole document, so loading replaces all existing content.
            TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ms))
                {
                    sw.Write(rtf);
                    sw.Flush();
                    // Writing leaves the stream at its end; rewinding lets TextRange.Load read the
                    // RTF from the start.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);

                    textRange.Load(ms, DataFormats.Rtf);
                }
            }
        }
        #endregion

        #region 按关键字搜索

        /// <summary>
        /// 查询试题
        /// </summary>
        private void SearchQuestion()
        {
            // A blank keyword leaves earlier results in place; note that the untrimmed text is
            // what gets matched later.
            if (String.IsNullOrEmpty(txtSearch.Text.Trim()))
                return;
            this.rtfTitle.Document.Blocks.Clear();
            // First use loads all types ordered by Order into one list that serves as both
            // AllQuestionTypes and SelectedQuestionTypes.
            if (this.SelectedQuestionTypes == null)
                this.AllQuestionTypes = this.SelectedQuestionTypes = this.ExamDbContext.Set<QuestionType>().OrderBy(o => o.Order).ToList();
            List<QuestionType> questionTypes = this.SelectedQuestionTypes.Where(o => o.IsChecked).ToList();
            List<QuestionSearchResult> questions = new List<QuestionSearchResult>();

            int current = 0;    // 排序使用
            foreach (QuestionType type in questionTypes)
            {
                List<Question> destQuestionArray =
                    this.ExamDbContext.Questions.Where(o => o.QuestionType.Id == type.Id).ToList();
                foreach (var question in destQuestionArray)
                {
                    LoadFromRTF(this.RichTextBox, question.Title);
                    // Line breaks are stripped so a keyword broken across lines in the RTF can
                    // still match.
                    string input = new TextRange(
                                this.RichTextBox.Document.ContentStart,
                                this.RichTextBox.Document.ContentEnd).Text.Replace("\r", "").Replace("\n", "");
                    // A substring test with string.IndexOf, which is case-sensitive and compares
                    // using the current culture.
                    if (input.IndexOf(this.txtSearch.Text) >= 0)
                    {
                        // Numbering runs across types: two matches in the first type and one in
                        // the second are numbered 1, 2 and 3.
                        question.TempOrder = ++current;
                        // Set numbers are found only for operation questions; objective ones keep
                        // a null SetNo.
                        var setno = this.ExamDbContext.SetInfos.Where(o => o.Question.Id == question.Id && o.Question.QuestionType.IsOperationType)
                            ?.FirstOrDefault()?.No;
                        questions.Add(new QuestionSearchResult()
                        {
                            Question = question,
                            No = question.TempOrder,
                            Title = input,
                            SetNo = setno.HasValue ? setno.Value.ToString() : null,
                            QuestionType = question.QuestionType.Name
                        });
                    }
                }
            }

            // The list is replaced even when empty, clearing earlier results.
            this.lstSearchResult.ItemsSource = questions;

            if (current == 0)
            {
                MessageBox.Show("未找到匹配的试题，请重新选择关键字。", "提示");
            }
        }
        #endregion

        #region 按关键字搜索

        /// <summary>
        /// 按当前关键字搜索事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            WinFormStarter.StartAction(() => this.SearchQuestion());
        }
        #endregion

        #region 设置关键字

        /// <summary>
        /// 题型列表。
        /// </summary>
        public List<QuestionType> AllQuestionTypes { get; set; }

        /// <summary>
        /// 已选的题型列表
        /// </summary>
        public List<QuestionType> SelectedQuestionTypes { get; set; }

        /// <summary>
        /// 设置按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSetting_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedQuestionTypes == null)
                this.SelectedQuestionTypes = this.AllQuestionTypes = this.ExamDbContext.Set<QuestionType>().OrderBy(o => o.Order).ToList();

            var setting = new SearchSetting(this.AllQuestionTypes);
            if (!setting.ShowDialog().GetValueOrDefault())
                this.SelectedQuestionTypes = setting.SelectQuestionTypes;
        }
        #endregion

        #region 查询结果选中

        /// <summary>
        /// 试题选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstSearchResult_Selected(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region 富文本转换（乱码）
        /// <summary>
        /// rtf格式转文本（去乱码）
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private string ToRichText(string s)
        {
            // Loads s as RTF into a fresh RichTextBox and returns it saved back through RTF,
            // giving a complete RTF document that AppendRichtextBox can load.
            RichTextBox rb = new RichTextBox();
            LoadFromRTF(rb, s);
            return RTF(rb);
        }

        /// <summary>
        /// 追加Rtf文本
        /// </summary>
        /// <param name="richTextBox"></param>
        /// <param name="rtf"></param>
        private void AppendRichtextBox(RichTextBox richTextBox, string rtf)
        {
            // An empty range at ContentEnd makes Load insert after the existing content instead of
            // replacing it, unlike LoadFromRTF.
            TextRange textRange = new TextRange(richTextBox.Document.ContentEnd, richTextBox.Document.ContentEnd);
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(ms))
                {
                    sw.Write(rtf);
                    sw.Flush();
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    textRange.Load(ms, DataFormats.Rtf);
                }
            }
        }

        public string RTF(RichTextBox richTextBox)
        {
            string value = string.Empty;
            TextRange textRange = new TextRange(richTextBox.Document.ContentStart, richTextBox.Document.ContentEnd);
            using (MemoryStream ms = new MemoryStream())
            {
                // Saves the whole document, then rewinds so the reader returns it from the start.
                textRange.Save(ms, DataFormats.Rtf);
                ms.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(ms);
                value = sr.ReadToEnd();
            }
            return value;
        }
        #endregion

        #region 富文本展示数据
        /// <summary>
        /// 列表选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstSearchResult_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lstSearchResult.SelectedItem != null)
            {
                // A selected item is taken to be a QuestionSearchResult; any other item type would
                // make this dereference throw.
                Question result = (this.lstSearchResult.SelectedItem as QuestionSearchResult).Question;
                LoadFromRTF(this.rtfTitle, result.Title);
                if (!result.QuestionType.IsOperationType)
                {
                    // 此时是客观题，需要将选项展现出来
                    ChoiceItem item = ChoiceItem.ParseFrom(result.SourceAttach);
                    // Options parsed from SourceAttach follow the title after a break; operation
                    // questions show only their title.
                    this.AppendRichtextBox(this.rtfTitle, "\\\r");
                    // Letters advance by incrementing the char once per option, so three options
                    // get A, B and C.
                    Char currentColumn = 'A';
                    foreach (var subitem in item.Items)
                    {
                        this.AppendRichtextBox(this.rtfTitle, currentColumn.ToString() + "、");
                        currentColumn++;
                        this.AppendRichtextBox(this.rtfTitle, subitem.Content);
                    }

                    // The answer line is converted to full RTF before appending; the analysis is
                    // appended as stored.
                    var address = this.ToRichText("本题答案：" + this.ChoiceAnswer[result.Answer]);
                    this.AppendRichtextBox(this.rtfTitle, address);
                    this.AppendRichtextBox(this.rtfTitle, result.Analyse);
                }
            }
        }
        #endregion

        /// <summary>
        /// Row bound to the result list; No is the running match number and SetNo is null for
        /// questions without a set.
        /// </summary>
        private class QuestionSearchResult
        {
            public Question Question { get; set; }
            public string Title { get; set; }
            public int No { get; set; }

            public string SetNo { get; set; }

            public string QuestionType { get; set; }
        }
    }
}
