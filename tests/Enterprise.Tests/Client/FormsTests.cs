using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Wellazo.DesignPatterns;
using Wellazo.Dratetra.Exams.Clients;
using ExamContext = Wellazo.Dratetra.Exams.Clients.ExamContext;
using Wellazo.Dratetra.Exams.Clients.UI.Forms;
using Wellazo.Exams;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UserControls;
using Xunit;

namespace Enterprise.Tests.Client
{
    /// <summary>
    /// The client's WinForms screens, opened under Xvfb and driven as a user would.
    /// </summary>
    [Collection("Client")]
    public class FormsTests
    {
        /// <summary>
        /// Answers the message boxes a step opens: records each one's text (Mono's MessageBoxForm keeps it
        /// in msgbox_text) and clicks the button named, or closes it.
        /// </summary>
        internal class Dialogs : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread from whichever message loop is running,
            /// including a message box's modal loop. That is how a step that blocks in
            /// MessageBox.Show still gets answered.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            public List<string> Texts { get; } = new List<string>();

            public Dialogs(string button = "OK")
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because clicking or closing a box removes it from
                    // OpenForms while the loop is still going over them.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // Null is recorded when the field is not there, so Texts still holds one
                        // entry per box.
                        var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
                        Texts.Add(text);
                        // The button is matched on its caption. A box without that caption is
                        // closed rather than left blocking the step.
                        var target = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                        if (target != null)
                            target.PerformClick();
                        else
                            form.Close();
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Once the timer is stopped, a box that opens after the using block stays open and
            /// blocks.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Every test shares this one instance. The "Client" collection makes xUnit run these
        /// classes one after another, so their changes to it never overlap.
        /// </summary>
        private static ClientGlobalVar Global => Singleton<GlobalVar>.Instance<ClientGlobalVar>();

        private static Wellazo.Exams.DataAccess.Contexts.ExamDbContext SampleBank()
        {
            return BankTests.OpenSampleBank();
        }

        /// <summary>
        /// Searches all descendants. Single throws when the name is missing or used by more than
        /// one control.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void SetServerReturnsTheEndPointTypedAndRefusesANonAddress()
        {
            using (var form = new SetServer())
            {
                form.Show();
                Application.DoEvents();
                var ip = Find<TextBox>(form, "txtIp");
                var port = Find<TextBox>(form, "txtPort");

                // A host name instead of an address, and no port: the refusal is exactly one
                // message box, and the form neither closes nor sets an end point.
                ip.Text = "server";
                using (var dialogs = new Dialogs())
                {
                    Find<Button>(form, "BtnOk").PerformClick();
                    Assert.Equal(new[] { "请输入正确的IP地址及端口号。" }, dialogs.Texts);
                }
                Assert.Null(form.ServerIpEndPoint);
                Assert.True(form.Visible);

                ip.Text = "127.0.0.1";
                port.Text = "7010";
                Find<Button>(form, "BtnOk").PerformClick();
                Assert.Equal(new IPEndPoint(IPAddress.Loopback, 7010), form.ServerIpEndPoint);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        [Fact]
        public void ChoiceQuestionBankReturnsTheBankPicked()
        {
            var banks = new List<QuestionBankInfo>
            {
                new QuestionBankInfo { Name = "计算机基础及MS Office应用", Path = "a.db" },
                new QuestionBankInfo { Name = "C语言程序设计", Path = "c.db" },
            };
            QuestionBankInfo picked;
            // ChoiceQuestionBank.Show blocks until the form closes, so the timer must be running
            // before the call and acts from inside its loop. It stops on the first tick that finds
            // the form, so the pick is made once.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<ChoiceQuestionBank>().FirstOrDefault();
                    if (form == null)
                        return;
                    timer.Stop();
                    Find<ListBox>(form, "listSubjects").SelectedIndex = 1;
                    Find<Button>(form, "BtnOk").PerformClick();
                };
                timer.Start();
                picked = ChoiceQuestionBank.Show(banks);
            }
            // Same instance: the entry from the list is handed back, not an equal copy.
            Assert.Same(banks[1], picked);
        }
    
        [Fact]
        public void KnowledgeFrmShowsASubjectTreeAndANodeClickNamesTheNode()
        {
            using (var db = SampleBank())
            {
                var choice = db.Set<QuestionType>().Where(o => !o.IsOperationType).ToArray();
                using (var form = new KnowledgeFrm(db))
                {
                    // As KnowledgeFrm.InitliazeKnowledgeForm loads it.
                    form.PrevLoad(choice);
                    form.Show();
                    Application.DoEvents();
                    // PanelTrees is looked up only among the tree's direct children. Each
                    // TreeViewItem in it is one subject's tree, in the order shown.
                    var items = Find<KnowledgeTree>(form, "knowledgeTree").Controls.Find("PanelTrees", false).Single().Controls.OfType<TreeViewItem>().ToList();
                    Assert.Equal(new[] { "C语言程序设计", "计算机基础及MS Office应用" }, items.Select(o => o.Subject.Name).ToArray());
                }

                // A node's 开始练习 raises the tree's NodeClick with that node (KnowledgeFrm then opens
                // the WPF-hosting ExciseModeFrm, which Mono cannot show).
                var tree = new KnowledgeTree { Dock = DockStyle.Fill };
                using (var host = new Form())
                {
                    host.Controls.Add(tree);
                    tree.InitliazeTree(Knowledge.KnowledgeTree(db, db.Solutions.First()), choice);
                    host.Show();
                    Application.DoEvents();
                    TreeViewItem clicked = null;
                    // Subscribed before the click, since NodeClick is raised during PerformClick.
                    tree.NodeClick += (s, e) => clicked = e.Argument;
                    // Takes the first BtnBegin a user could press. Its nearest TreeViewItem
                    // ancestor is the node the event has to carry.
                    var button = tree.Controls.Find("BtnBegin", true).OfType<Button>().First(b => b.Visible && b.Enabled);
                    Control item = button;
                    while (!(item is TreeViewItem))
                        item = item.Parent;
                    button.PerformClick();
                    Assert.Same(item, clicked);
                    // The practice window takes the node and the question types chosen for the tree.
                    Assert.NotNull(clicked.Node.Value.Name);
                    Assert.Equal(choice, clicked.SelectQuestionTypes);
                }
            }
        }
    
        [Fact]
        public void ChoiceFrmRecordsTheOptionPickedAsItsBitValue()
        {
            using (var db = SampleBank())
            {
                var type = db.Set<QuestionType>().Single(o => o.No == 1);
                var context = new ExamContext { ExamStudent = new Student { ExamNo = "2401010001" } };
                // Ordered by SourceNo, so index 1 below is the second question the form shows.
                foreach (var question in db.Questions.Where(o => o.QuestionType.No == 1).OrderBy(o => o.SourceNo).ToList())
                    context.Questions.Add(type, question);
                var second = context.Questions[type][1];

                // As GeneralExamForm's 开始作答 opens it for the choice type.
                using (var form = new ChoiceFrm(context, type))
                {
                    form.Show();
                    Application.DoEvents();
                    // Moves to the second question before picking, which leaves the first
                    // unanswered.
                    Find<Button>(form, "BtnNext").PerformClick();
                    var options = Find<FlowLayoutPanel>(form, "panelItems").Controls.OfType<RadioButton>().ToList();
                    Assert.StartsWith("A、", options[0].Text);
                    // The third option, index 2, is stored as its bit value: 1 << 2 = 4.
                    options[2].Checked = true;
                    Find<Button>(form, "BtnFinish").PerformClick();
                }
                Assert.Equal("4", second.StudentAnswer);
                Assert.True(second.IsDone);
                Assert.Null(context.Questions[type][0].StudentAnswer);
            }
        }

        [Fact]
        public void NoteFormSavesAnEditedNoteToTheBank()
        {
            using (var db = SampleBank())
            {
                // The note form saves through the shared context, so the context must point at
                // this bank before the form opens.
                Global.DbContext = db;
                var question = db.Questions.First();
                // The timer is running before StartNoteForm is called, so the form is filled in
                // and saved from within the loop that shows it.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var form = Application.OpenForms.OfType<Wellazo.Exams.Dratetra.UI.Forms.NoteFrm>().FirstOrDefault();
                        if (form == null)
                            return;
                        timer.Stop();
                        Find<TextBox>(form, "txtNote").Text = "注意绝对引用";
                        Find<Button>(form, "BtnSave").PerformClick();
                    };
                    timer.Start();
                    // As ChapterExciseMain's 笔记 opens it.
                    new ClientWinFormStarter().StartNoteForm(question);
                }
                // Read back from a reopened bank, so the check sees what was saved, not the entity
                // still tracked in memory.
                using (var reopened = BankTests.Reopen(db))
                    Assert.Equal("注意绝对引用", reopened.Questions.Single(o => o.Id == question.Id).Note);
            }
        }
    
        [Fact]
        public void APracticeWindowOpenedFromTheHostComesBackToItWhenItCloses()
        {
            // As EarmarkedExcise opens its special practice over a WinForms host: WindowHelper.ShowNext(MainForm, f).
            using (var host = new Form())
            using (var practice = new Form())
            {
                host.Show();
                // WindowHelper.ShowNext(host, practice) with its defaults (called by reflection: its other overload
                // names WPF's Window, which the tests do not reference).
                typeof(Wellazo.Wpf.WindowHelper).GetMethod("ShowNext", new[] { typeof(Form), typeof(object), typeof(bool), typeof(Wellazo.Windows.DispatchNextWindowMethod) })
                    .Invoke(null, new[] { host, practice, Type.Missing, Type.Missing });
                Application.DoEvents();
                // While the practice window is up, the host is hidden, not closed.
                Assert.False(host.Visible);
                Assert.True(practice.Visible);

                practice.Close();
                Application.DoEvents();
                // Closing the practice window brings the host back instead of disposing it.
                Assert.False(host.IsDisposed);
                Assert.True(host.Visible);
            }
        }

        [Fact]
        public void FileCheckerListsTheStudentFilesStillOpen()
        {
            // A random folder name, so each run starts with none of an earlier run's files.
            var folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "student-" + System.IO.Path.GetRandomFileName());
            var open = System.IO.Path.Combine(folder, "1", "book.xlsx");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(open));
            System.IO.File.WriteAllText(open, "x");
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "closed.docx"), "x");
            // As UCOperation checks the student folder before grading.
            var checker = new Wellazo.Exams.UI.Forms.FileChecker { StudentPath = folder };
            // FileShare.None holds the file as an open application would. Only this file is
            // listed, keyed by its full path; closed.docx is not. The check also reaches into the
            // subfolder 1.
            using (new System.IO.FileStream(open, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                Assert.Equal(new[] { open }, checker.CheckFile(folder).Keys.ToArray());
            // Once the stream is disposed, the same folder reports nothing.
            Assert.Empty(checker.CheckFile(folder));
        }
    
        [Fact]
        public void FrmGradeGradesThePaperAndListsEachScoreAndMessage()
        {
            using (var db = SampleBank())
            {
                // A new, empty folder, so the Excel question finds no answer file there.
                Global.ExamPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wexam-" + System.IO.Path.GetRandomFileName());
                var choices = db.Questions.Where(o => o.QuestionType.No == 1).OrderBy(o => o.SourceNo).Take(2).ToList();
                var excel = db.Questions.First(o => o.QuestionType.No == 3);
                var context = new ExamContext { ExamStudent = new Student { ExamNo = "2401010001" }, ExamMode = ExamMode.Practice };
                foreach (var question in choices.Concat(new[] { excel }))
                {
                    // Full marks are 2, 2 and 10. FrmGrade is told the paper is out of 100, which
                    // is the figure the total line shows.
                    question.Score = question == excel ? 10 : 2;
                    context.Questions.Add(question.QuestionType, question);
                }
                choices[0].StudentAnswer = choices[0].Answer;
                // This is always a wrong option: any answer other than "1" gets "1", and "1" gets
                // "2".
                choices[1].StudentAnswer = choices[1].Answer == "1" ? "2" : "1";

                // As GeneralExamForm's 评分 opens it.
                using (var form = new FrmGrade(context, 100))
                {
                    form.Show();
                    Application.DoEvents();
                    // Each row as its column texts: index 1 is the type name, 2 the full mark, 3
                    // the score and 4 the message.
                    var rows = Find<ListView>(form, "listGrade").Items.Cast<ListViewItem>().Select(o => o.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).ToArray()).ToList();
                    Assert.Equal(3, rows.Count);
                    Assert.Equal(new[] { "2", "2" }, rows[0].Skip(2).Take(2));
                    Assert.Equal(new[] { "2", "0" }, rows[1].Skip(2).Take(2));
                    // The Excel question's folder holds no answer file: its module's message, no score.
                    Assert.Equal(new[] { "Excel 操作题", "10", "0" }, rows[2].Skip(1).Take(3));
                    Assert.NotEqual("", rows[2][4]);
                    // 2 + 0 + 0 = 2 points.
                    Assert.Equal("得分：2（满分 100）", Find<Label>(form, "lblTotal").Text);
                }
            }
        }
    }
}
