/*
 * Presents one exam paper's questions by type: a row of type buttons across the top, a read-only
 * RTF title with a numbered badge image inserted at its start, a strip of number badges, and
 * previous/next navigation. Callers first build the type buttons with a BuildQuestionTypeButtons
 * overload, then call InitQuestionNos, then ShowQuestion, because navigation and Button_Click read
 * the QuestionOfNos dictionary that InitQuestionNos creates. ButtonQuestionMap ties each type
 * button to its type, and the CurrentQuestionType setter switches the layout between the operation
 * view and the start-answering panel, whose button raises StartExam. Operation types also get a
 * context menu of programs to launch and a resource viewer that extracts attachments into a
 * temporary folder, which is deleted when the control is disposed.
 */
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra;

using Wellazo.Windows.SDKs;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using Wellazo.IO;

using Question = Wellazo.Exams.DataAccess.Question;
using Wellazo.Dratetra.Exams.UI.Forms;

namespace Wellazo.Exams.UI.Forms.UserControls
{
    public partial class UCOperation : UserControl
    {
        /// <summary>
        /// Backing field for CurrentQuestionType; assign through the property instead, because its
        /// setter also switches which panels are visible.
        /// </summary>
        private Wellazo.Exams.DataAccess.QuestionType _currentQuestionType;

        public ExamStatus ExamStatus { get; set; }

        public Wellazo.Dratetra.Exams.UI.UserControls.OperationQuestionMenu Menu => operationQuestionMenu1;
        /// <summary>
        /// Setting this shows or hides the action-button strip and the resource button together,
        /// while the getter reads only the strip.
        /// </summary>
        public bool ShowOperationButton
        {
            get => flPanelStart.Visible;
            set => flPanelStart.Visible = BtnResource.Visible = value;
        }

        public bool ShowOperationMenu
        {
            get => elementHost1.Visible;
            set => elementHost1.Visible = value;
        }
        public string StudentExamPath { get; set; }

        /// <summary>
        /// Highlights b unless its type is already current, then resets every other button to the
        /// parent's background, but only once some type is current. It then makes b's type current
        /// and makes the side menu's visibility match Menu.IsShow. Each type in ButtonQuestionMap
        /// must be non-null, because the CurrentQuestionType setter reads IsOperationType.
        /// </summary>
        private void SwitchButton(Button b)
        {
            if (ButtonQuestionMap[b] != CurrentQuestionType)
                b.BackColor = Color.FromArgb(200, 200, 255);
            foreach (var k in ButtonQuestionMap.Keys)
            {
                if (b != k && CurrentQuestionType != null)
                    k.BackColor = b.Parent.BackColor;
            }
            CurrentQuestionType = ButtonQuestionMap[b];
            elementHost1.Visible = Menu.IsShow;
        }

        /// <summary>
        /// Restores the parent's background when the pointer leaves, except on the button of the
        /// current type, which keeps its highlight.
        /// </summary>
        private void B_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            var q = ButtonQuestionMap[b];
            if (q != CurrentQuestionType)
                b.BackColor = b.Parent.BackColor;
        }

        /// <summary>
        /// Gives a hover highlight to any button except the one for the current type.
        /// </summary>
        private void B_MouseHover(object sender, EventArgs e)
        {
            Button b = sender as Button;
            var q = ButtonQuestionMap[b];
            if (q != CurrentQuestionType)
                b.BackColor = Color.FromArgb(200, 200, 255);
        }

        private Question _currentQuestion { get; set; } = null;

        /// <summary>
        /// The private setter writes the same question to the backing property and to the side
        /// menu's CurrentQuestion, so the two always match.
        /// </summary>
        public Wellazo.Exams.DataAccess.Question Question
        {
            get => _currentQuestion;
            private set => _currentQuestion = operationQuestionMenu1.CurrentQuestion = value;
        }
        /// <summary>
        /// Passing true shows the hosted custom panel and hides the parent form's control box.
        /// Passing false brings the control box back and resets the form to a sizable 800x600
        /// window centred on the primary screen's working area; with a 1920x1040 working area, Left
        /// = (1920-800)/2 = 560 and Top = (1040-600)/2 = 220. ParentForm must be non-null.
        /// </summary>
        public bool ShowCustomControl
        {
            get => elementHost2.Visible;
            set
            {
                elementHost2.Visible = value;
                (this.ParentForm).ControlBox = value==false;
                if (value == false)
                {
                    this.ParentForm.Width = 800;
                    this.ParentForm.Height = 600;
                    this.ParentForm.WindowState = FormWindowState.Normal;
                    this.ParentForm.FormBorderStyle = FormBorderStyle.Sizable;
                    this.ParentForm.Left = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.ParentForm.Width) / 2;
                    this.ParentForm.Top = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.ParentForm.Height) / 2;
                    this.ParentForm.ControlBox = true;
                }
            }
        }
        /// <summary>
        /// Runs through Invoke, so it can be called from a worker thread once the control's handle
        /// exists. The default, false, disables the button and changes its caption.
        /// </summary>
        public void SetEnterChoice(bool allow=false)
        {
            this.Invoke(new Action(() =>
            {
                BtnStartExam.Enabled = allow;
                BtnStartExam.Text = allow ? "开始作答" : "不能再次进入";
            }));
        }
        public event QuestionEventHandler QuestionChanged;
        /// <summary>
        /// Does nothing for null. Otherwise it marks the question done, records it as current, and
        /// shows the action strip only for operation types. StudentExamPath must be set, because
        /// its backslashes are doubled before it replaces the [%USER%] placeholder: in RTF a single
        /// backslash starts a control word, so C:\Exam becomes C:\\Exam in the markup and is shown
        /// as C:\Exam.
        /// </summary>
        public void ShowQuestion(Question q)
        {
            if (q != null)
            {
                q.IsDone = true;
                richTitle.DetectUrls = false;
                Question = q;
                var name = q.QuestionType.ExamStartButtomText;
                panelStart.Visible = q.QuestionType.IsOperationType;
                var exampath = StudentExamPath.Replace("\\", "\\\\");
                //Title使用RTF格式
                richTitle.Rtf = q.Title.Replace("[%USER%]", exampath);
                richTitle.SelectionChanged += RichTitle_SelectionChanged;
                richTitle.HideSelection = true;
                ucQuestionNo1.No = q.QuestionNo;
                //将题号控件叠加到标题上
                using (
                    var ucq = new Wellazo.Exams.Dratetra.UserControls.UCQuestionNo
                    {
                        No = q.QuestionNo,
                        IconSize = Wellazo.Exams.Dratetra.UserControls.IconSize.Small,
                        Visible = true,
                        ForeColor = Color.Black
                    })
                {
                    // The temporary badge is placed on the panel only while its image is captured,
                    // and it is removed before the using block disposes it.
                    PanelNotIncludeTail.Controls.Add(ucq);
                    ucq.DisplayMode = Wellazo.Exams.Dratetra.UserControls.DisplayMode.Done;
                    using (var b = ucq.SaveImage())
                    {
                        // Inserting the image edits the title, so ReadOnly is lifted only for the
                        // insert at position 0 and then put back.
                        richTitle.ReadOnly = false;
                        richTitle.Select(0, 0);
                        Wellazo.Windows.Text.RichTextHelper.InsertImage(richTitle, b);
                        richTitle.ReadOnly = true;
                    }

                    PanelNotIncludeTail.Controls.Remove(ucq);
                }
                // For operation types the file panel is emptied first. Unless ExtractAll is set, a
                // non-empty SourceAttach is extracted into QuestionPath and the result is stored
                // in q.FileNames; a type with OldCode "14" is extracted only when its Difficulty
                // is 1.
                if (q.QuestionType.IsOperationType)
                {
                    PanelFiles.Controls.Clear();
                    if (!ExtractAll)
                    {
                        
                        if (q.QuestionType.OldCode != "14" || q.QuestionType.Difficulty == 1)
                        {
                            if (q.SourceAttach != null && q.SourceAttach.Length > 0)
                            {
                                q.FileNames = QuestionHelper.ExtractZip(q, QuestionPath, true);
                            }
                        }
                    }
                  
                    ShowOperationButton = true;
                }
                else
                    PanelResouce.Visible = false;
                // Only the shown question's number badge is drawn in the Done (highlighted) mode.
                foreach (var k in QuestionNoMapping)
                    k.Key.DisplayMode = (k.Value == q) ? Dratetra.UserControls.DisplayMode.Done : Dratetra.UserControls.DisplayMode.NoDone;
                // Raised last, so handlers see the title, the badges and the current question
                // already updated.
                if (QuestionChanged != null)
                    QuestionChanged(this, new QuestionEventArgs() { Question = q });
            }
        }

        /// <summary>
        /// While the title is read-only, each selection change sends the caret back to position 0.
        /// The brief writable window in ShowQuestion lets the image insert keep its own selection.
        /// </summary>
        private void RichTitle_SelectionChanged(object sender, EventArgs e)
        {
            if (richTitle.ReadOnly)
                richTitle.Select(0, 0);
        }

        /// <summary>
        /// Maps each badge control to its question. InitQuestionNos fills it, and ShowQuestion, the
        /// badge click handler and the resource viewer read it.
        /// </summary>
        private IDictionary<Wellazo.Exams.Dratetra.UserControls.UCQuestionNo, DataAccess.Question> QuestionNoMapping { get; } = new Dictionary<Dratetra.UserControls.UCQuestionNo, DataAccess.Question>();

        /// <summary>
        /// Each type button gets (panel width - custom host width) / number of controls, capped at
        /// 110. For example, (845-127)/5 = 143, which is capped to 110, while (845-127)/8 = 89.
        /// With no controls the loop body never runs, so the division is never reached.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (var item in flowPanelQuestionType.Controls)
            {
                var button = item as Button;
                if (button != null)
                {
                    button.AutoSize = false;
                    var w = (flowPanelQuestionType.Width - elementHost2.Width) / flowPanelQuestionType.Controls.Count; 
                    button.Width = w> 110 ?110:w;
                }
            }
        }
      
        private void RichTitle_GotFocus(object sender, EventArgs e)
        {
            richTitle.Select(0, 0);
        }

        /// <summary>
        /// Switches the type tab to the badge's question type before showing the question, so the
        /// layout matches the question. The badge's Question, set in InitQuestionNos, must be
        /// non-null.
        /// </summary>
        private void Ucq_ClickHandler(object sender, EventArgs e)
        {
            var ucq = sender as Dratetra.UserControls.UCQuestionNo;
            SetQuestionType(ucq.Question.QuestionType);
            ShowQuestion(QuestionNoMapping[sender as Wellazo.Exams.Dratetra.UserControls.UCQuestionNo]);
            
        }
        /// <summary>
        /// Replaces QuestionOfNos with a new dictionary, so two questions with the same QuestionNo
        /// make Dictionary.Add throw. Each question gets a new badge control wired to
        /// Ucq_ClickHandler.
        /// </summary>
        public void InitQuestionNos(IEnumerable<Question> questions)
        {
            PanelQuestionNo.Controls.Clear();
            QuestionOfNos = new Dictionary<int, Wellazo.Exams.DataAccess.Question>();
            foreach (var q in questions)
            {
                var ucq = new Wellazo.Exams.Dratetra.UserControls.UCQuestionNo
                {
                    Margin = new Padding(10),
                    No = q.QuestionNo,
                    DisplayMode = Dratetra.UserControls.DisplayMode.NoDone,
                    IconSize = Dratetra.UserControls.IconSize.Small,
                    Question = q
                };

                PanelQuestionNo.Controls.Add(ucq);
                ucq.ClickHandler += Ucq_ClickHandler;
                QuestionNoMapping.Add(ucq, q);
                QuestionOfNos.Add(q.QuestionNo, q);
            }
        }

        /// <summary>
        /// Stored on the side menu rather than on this control.
        /// </summary>
        public ExamMode ExamMode
        {
            get => operationQuestionMenu1.ExamMode;
            set=>operationQuestionMenu1.ExamMode=value;
        }


        /// <summary>
        /// Supplies the icon for each type button and the default program path used by
        /// BtnStart_Click.
        /// </summary>
        public IQuestionFileHelper QuestionFileHelper { get;set; } = new QuestionFileHelper();

        public event Dratetra.QuestionTypeEventHandler StartExam;
        /// <summary>
        /// When true, ShowQuestion skips extracting attachments for each question.
        /// </summary>
        public bool ExtractAll { get; set; } = false;
        /// <summary>
        /// Maps each type button to its type. BuildQuestionTypeButtons fills it; SwitchButton,
        /// SetQuestionType, the hover handlers and the BuildQuestionTypeButtons overloads read it.
        /// </summary>
        private IDictionary<Button, Wellazo.Exams.DataAccess.QuestionType> ButtonQuestionMap = new Dictionary<Button, Wellazo.Exams.DataAccess.QuestionType>();
        /// <summary>
        /// Kept so that another menu click starts a new copy of the built-in browser tool only
        /// after the previous process has exited.
        /// </summary>
        Process IE = null;
        Process OE = null;
        /// <summary>
        /// Maps menu text to a menu item Tag; each name appears only once.
        /// </summary>
        IDictionary<string, string> ExecuteMenuItemMappings { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// When false, BuildQuestionExecuteButtons adds nothing, so the program menu stays empty
        /// and BtnExecute is hidden.
        /// </summary>
        public bool BuildAllExeButton { get; set; } = true;
        /// <summary>
        /// 是否隐藏其他题型按钮
        /// </summary>
        public bool IsHideOtherQuestionTypeButton { get; set; } = false;
        /// <summary>
        /// Hooks grading on the side menu and temp-folder cleanup on disposal.
        /// </summary>
        public UCOperation()
        {
            InitializeComponent();
            PanelNoOperationComment.Visible = false;
            operationQuestionMenu1.OnGrade += OperationQuestionMenu1_OnGrade;
            this.Disposed += UCOperation_Disposed;
        }

        /// <summary>
        /// Shows whatever question was set before loading; null is ignored. It creates a default
        /// ExamContext if none exists. Outside the designer it gives the custom panel its form and
        /// a bar-height function that returns 0 when ExamBar is null or auto-hides, and
        /// ExamBar.Height otherwise. Normal mode collapses the side menu.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowQuestion(_currentQuestion);
            if (operationQuestionMenu1.ExamContext == null)
                Menu.ExamContext = new ExamContext() { ExamStudent = new Student() ,ExamMode= this.ExamMode };
            if(this.DesignMode==false)
            {
                operationPannelUserController1.Form = FindForm();
                operationPannelUserController1.ExamBarHeight = () => (ExamBar?.AutoHide ?? true) ? 0 : ExamBar.Height; 
            }
            if (this.ExamMode == ExamMode.Normal)
                Menu.Visibility = System.Windows.Visibility.Collapsed;
        }
        
        public IExamBarFrm ExamBar { get; set; }
        /// <summary>
        /// Returns true when the checker reports no locked files, or when the user confirms the
        /// notice dialog with OK.
        /// </summary>
        private bool NotifyForceCloseFile()
        {
            var fileChecker = new FileChecker() { StudentPath = this.StudentExamPath };
            var locks= fileChecker.CheckFile(StudentExamPath);
            return locks.Count==0||new FrmNoticeClose(locks).ShowDialog()==System.Windows.Forms.DialogResult.OK;
        }
        /// <summary>
        /// Grading stops if the user declines the notice. Otherwise the parent form is hidden while
        /// ExamBar commits the current question and is shown again afterwards; ExamBar must be set.
        /// </summary>
        private void OperationQuestionMenu1_OnGrade(object sender, EventArgs e)
        {
            if (!NotifyForceCloseFile())
                return;
            ParentForm.Hide();
            ExamBar.Commit(Question);
            ParentForm.Show();
        }
        public event EventHandler OnAfterCommit;

        /// <summary>
        /// Removes the folder that BtnResource_Click extracted into, and clears TempPath so the
        /// next viewer call makes a new folder.
        /// </summary>
        private void UCOperation_Disposed(object sender, EventArgs e)
        {
            if (TempPath != null)
            {
                new DirectoryInfo(TempPath).DeleteForce();
                TempPath = null;
            }
            base.Dispose();
        }

        /// <summary>
        /// Operation types show the action strip, the number strip and the main panel, and hide the
        /// comment panel and the start button; other types do the reverse. Assigning null throws,
        /// because the setter reads value.IsOperationType.
        /// </summary>
        Wellazo.Exams.DataAccess.QuestionType CurrentQuestionType
        {
            get
            {
                return _currentQuestionType;
            }
            set
            {
                _currentQuestionType = value;
                var b = value.IsOperationType;
                PanelNoOperationComment.Visible = !b;
                BtnStartExam.Visible = !b;
                panelStart.Visible = PanelQuestionNo.Visible = PanelMain.Visible = value.IsOperationType;
            }
        }

        /// <summary>
        /// A Tag that starts with "*" picks a built-in launcher next to the application base
        /// directory; the method returns without any message if that exe is missing. Any other Tag
        /// first tries the current type's default program path, with tokens stripped:
        /// "C:\Tools\app.exe" -SHELL becomes C:\Tools\app.exe. When no default path exists, the Tag
        /// itself is started.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            var b = sender as System.Windows.Forms.ToolStripMenuItem;
            var o = (b.Tag ?? "").ToString();
            if (o.StartsWith("*"))
            {
                if (o == "*IE")
                {
                    if (IE == null || IE.HasExited)
                    {
                        var appPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ie.exe");
                        if (!System.IO.File.Exists(appPath))
                            return;
                        // Two arguments, separated by a space: a fixed subfolder of the question
                        // path, and the question path itself.
                        IE = System.Diagnostics.Process.Start(appPath, System.IO.Path.Combine(ExamHelper.QuestionPath(StudentExamPath, _currentQuestion), @"101H00202_WEBSITE") + " " + ExamHelper.QuestionPath(StudentExamPath, _currentQuestion));
                    }

                }
                else if (o == "*OE")
                {
                    if (OE == null || OE.HasExited)
                    {
                        var appPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "oe.exe");
                        if (!System.IO.File.Exists(appPath))
                            return;
                        OE = System.Diagnostics.Process.Start(appPath, ExamHelper.QuestionPath(StudentExamPath, _currentQuestion));
                    }
                }
           
            }
            else
            {
          
                var fileName = this.QuestionFileHelper.ExeDefaultPath(CurrentQuestionType)?.Replace("\"%1\"", "")?.Replace(" -SHELL", "")?.Replace("\"", "");
                try
                {
                    
                    if (fileName == null)
                        System.Diagnostics.Process.Start(o);
                    else
                        System.Diagnostics.Process.Start(fileName);
                    return;
                }
                catch (Win32Exception)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (Exception)
                {
                }
                // Reached only after any exception from Process.Start, and names the Tag in the
                // message.
                System.Windows.Forms.MessageBox.Show("未找到" + b.Tag.ToString() + ",请安装相关软件到默认路径。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

    

        /// <summary>
        /// Clears the program menu and its mappings, then makes one button per type, skipping
        /// non-operation types when onlyOperation is true. Types with OldCode "44" or "25" get
        /// their ExeFileName overwritten first. Query gets a true flag only for the first button,
        /// and only when selectFirst is set. The return value is that first button, or null when
        /// selectFirst is false or no button was made.
        /// </summary>
        public Button BuildQuestionTypeButtons(IEnumerable<Wellazo.Exams.DataAccess.QuestionType> types, bool onlyOperation = false, bool selectFirst = true)
        {
            Button firstButton = null;
            contextMenuProgram.Items.Clear();
            ExecuteMenuItemMappings.Clear();
            foreach (var qt in types)
            {
                if (qt.OldCode == "44" || qt.OldCode == "25")
                    qt.ExeFileName = "VCExpress.exe";
                var q = qt;
                if (!q.IsOperationType && onlyOperation)
                    continue;
          
                var b = new Button()
                {
                    BackColor = System.Drawing.Color.Transparent,
                    FlatStyle = FlatStyle.Flat,
                    Margin = new Padding(0, 0, 0, 0),
                    Text = qt.Name,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    Font = new Font("宋体", 9F, FontStyle.Bold),
                    ForeColor = System.Drawing.Color.White,
                    UseVisualStyleBackColor = false,
                    Height = 48,
                    Width = 99,
                    AutoSizeMode = AutoSizeMode.GrowOnly,
                    AutoSize = true
                };
                b.FlatAppearance.BorderSize = 0;
                b.FlatAppearance.MouseOverBackColor = Color.FromArgb(100, 149, 237);
                var img = QuestionFileHelper.Query(q, firstButton == null & selectFirst, false);
                b.Image = img;
                b.Click += Button_Click;
                ButtonQuestionMap.Add(b, q);
                flowPanelQuestionType.Controls.Add(b);
                if (selectFirst)
                    firstButton = firstButton ?? b;
                BuildQuestionExecuteButtons(qt);

            }
            // Menu items are built only after all types, so every name appears once;
            // BtnStart_Click later reads each item's Tag.
            foreach (var k in this.ExecuteMenuItemMappings)
            {
                var mi = new ToolStripMenuItem() { Tag = k.Value, Text = k.Key };
                mi.Click += BtnStart_Click;
                contextMenuProgram.Items.Add(mi); 
                
            }
            // Prev/next show only when more than one type is passed in, counting types that
            // onlyOperation skipped.
            panel4.Visible = BtnPrev.Visible = BtnNext.Visible = types.Count() > 1;
            BtnExecute.Visible = ExecuteMenuItemMappings.Count > 0;
            return firstButton;
        }
        /// <summary>
        /// Removes every control from the action strip, including the prev, next, program and
        /// folder buttons.
        /// </summary>
        public void ClearExecuteButtons()
        {
            flPanelStart.Controls.Clear();
        }
        /// <summary>
        /// Unlike BuildQuestionExecuteButtons, this takes every entry for the type, whether or not
        /// the type is an operation type, ignores BuildAllExeButton and does not skip repeated
        /// names. BtnExecute is shown even when the menu ends up empty.
        /// </summary>
        public void BuildQuestionTypeExecuteButtonOnlyOneQuestionType(Wellazo.Exams.DataAccess.QuestionType qs)
        {
            contextMenuProgram.Items.Clear();
            ExecuteMenuItemMappings.Clear();
            foreach (var kvp in Wellazo.Exams.Dratetra.QuestionTypeHeper.GetExecuteButtons(qs))
            {
                var mi = new ToolStripMenuItem() { Tag = kvp.Value, Text = kvp.Name };
                mi.Click += BtnStart_Click;
                this.contextMenuProgram.Items.Add(mi);
            }
            panel4.Visible = BtnPrev.Visible = BtnNext.Visible = false;
            BtnExecute.Visible = true;
        }

        /// <summary>
        /// Adds only entries of operation types, only when BuildAllExeButton is set, and only those
        /// with a non-empty name; for a repeated name the first entry wins.
        /// </summary>
        public void BuildQuestionExecuteButtons(Wellazo.Exams.DataAccess.QuestionType qs)
        {
            foreach (var kvp in Wellazo.Exams.Dratetra.QuestionTypeHeper.GetExecuteButtons(qs))
            {
                if (qs.IsOperationType && BuildAllExeButton && !string.IsNullOrEmpty(kvp.Name)  && this.ExecuteMenuItemMappings.ContainsKey(kvp.Name)==false)
                    ExecuteMenuItemMappings.Add(kvp.Name, kvp.Value);
            }
        }
        /// <summary>
        /// Returns false for null. The solution's type entries are ordered by Order and grouped so
        /// each type gives one button, and the first button's type becomes current.
        /// </summary>
        public bool BuildQuestionTypeButtons(DataAccess.PaperSolution papersolution, bool onlyOperation = false, bool selectfirst = true)
        {
            if (papersolution == null)
                return false;
            var qs = (from v in papersolution.SolutionQuestiontypes
                     orderby v.Order
                     group v by v.QuestionType into k
                     select k.FirstOrDefault().QuestionType).ToList();
            var b = BuildQuestionTypeButtons(qs, onlyOperation, selectfirst);

            PanelNoOperationComment.Visible = false;
            if (b != null)
                CurrentQuestionType = ButtonQuestionMap[b];
            return true;
        }
        /// <summary>
        /// Because onlyOperation is forced to true, a non-operation type gets no button, leaves the
        /// current type unchanged, and the method still returns true.
        /// </summary>
        public bool BuildQuestionTypeButtons(Wellazo.Exams.DataAccess.QuestionType qt)
        {
            if (qt == null)
                return false;
            var b = BuildQuestionTypeButtons(new[] { qt }, true, true);

            PanelNoOperationComment.Visible = false;
            if (b != null)
                CurrentQuestionType = ButtonQuestionMap[b];
            return true;
        }
        /// <summary>
        /// Uses the dictionary's keys as the types. Unlike the other overloads it has no null
        /// check, and it always returns true.
        /// </summary>
        public bool BuildQuestionTypeButtons(Wellazo.Collections.GroupDictionary<Wellazo.Exams.DataAccess.QuestionType, DataAccess.Question> questions, bool onlyOperation = false, bool selectfirst = true)
        {
            var b = BuildQuestionTypeButtons(questions.Keys.ToList(), onlyOperation, selectfirst);

            PanelNoOperationComment.Visible = false;
            if (b != null)
                CurrentQuestionType = ButtonQuestionMap[b];
            return true;
        }
        /// <summary>
        /// Simulates a click on each button mapped to qt, raising QuestionTypeChange; an unmapped
        /// type does nothing.
        /// </summary>
        public void SetQuestionType(Wellazo.Exams.DataAccess.QuestionType qt)
        {
            foreach (var pair in ButtonQuestionMap)
                if (pair.Value == qt)
                    Button_Click(pair.Key, null);

        }
        /// <summary>
        /// Undoes HideOtherQuestionTypeButton's visibility change but leaves the colours it reset.
        /// </summary>
        public void ShowAllTypes()
        {
            foreach (Control item in flowPanelQuestionType.Controls)
                item.Visible = true;
        }

        /// <summary>
        /// Recomputed on every read from StudentExamPath and the current question.
        /// </summary>
        private string QuestionPath => ExamHelper.QuestionPath(StudentExamPath, _currentQuestion);

        /// <summary>
        /// If the folder is missing, it is first created with a DirectorySecurity read from the
        /// application base directory; any failure falls back to plain creation. The shell then
        /// opens it. Only Win32Exception is swallowed, so other errors propagate.
        /// </summary>
        private void BtnOpenExamFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(QuestionPath))
                {
                    try
                    {
                        Directory.CreateDirectory(QuestionPath, new DirectorySecurity(
                            AppDomain.CurrentDomain.BaseDirectory,
                            AccessControlSections.All));
                    }
                    catch
                    {
                        Directory.CreateDirectory(QuestionPath);
                    }

                }
                Process.Start(QuestionPath);

            }
            catch (Win32Exception)
            {
            }

        }

        //隐藏其他题型
        public void HideOtherQuestionTypeButton(Button b)
        {
            foreach (var item in flowPanelQuestionType.Controls)
            {
                var button = item as Button;
                if (button!=null&&button!=b)
                {
                    button.Visible = false;
                    //清除背景
                    button.BackColor = Color.Transparent;
                    button.ForeColor = Color.Black;
                }
            }
        }
        public event Dratetra.QuestionTypeEventHandler QuestionTypeChange;
        /// <summary>
        /// After SwitchButton, the comment panel and the start button follow the new type, and
        /// QuestionTypeChange is raised. Prev/next are enabled from the lowest and highest question
        /// numbers: with keys 1 to 5 and question 5 shown, Next is disabled and Prev is enabled.
        /// QuestionOfNos must exist once a question is shown.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            var b = sender as Button;
            SwitchButton(b);
            PanelNoOperationComment.Visible = !CurrentQuestionType.IsOperationType;
            if (QuestionTypeChange != null)
                QuestionTypeChange(sender, new Dratetra.QuestionTypeEventArgs
                {
                    QuestionType = CurrentQuestionType,
                    Button = b
                });
            BtnStartExam.Visible = !CurrentQuestionType.IsOperationType;
            if (Question != null)
            {
                BtnNext.Enabled = button2.Enabled = Question.QuestionNo < QuestionOfNos.Max(o => o.Key);
                BtnPrev.Enabled = button1.Enabled = Question.QuestionNo > QuestionOfNos.Min(o => o.Key);
            }

        }

        /// <summary>
        /// Raised with a null sender and null arguments; handlers must not rely on either.
        /// </summary>
        private void BtnStartExam_Click(object sender, EventArgs e)
        {
            StartExam?.Invoke(null, null);
        }
        /// <summary>
        /// Same effect as SetEnterChoice(false), but without Invoke, so call it only on the UI
        /// thread.
        /// </summary>
        public void DisableEnterExam()
        {
            BtnStartExam.Enabled = false;
            BtnStartExam.Text = "不能再次进入";
        }


        //启动InternetExplorer
        private string GetIEPath()
        {
            // Reads the default value of the App Paths key; a missing key or value makes the
            // caller's Process.Start fail.
            using (var rekey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE"))
            {
                return rekey?.GetValue(null).ToString();
            }
        }
        /// <summary>
        /// Any failure, including a missing registry key, ends in the error message box.
        /// </summary>
        private void 启动InternetExplorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var key = GetIEPath();
                Process.Start(key);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("无法启动IE浏览器，请确认是否已正确安装IE浏览器？", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Question number to question; null until InitQuestionNos has run.
        /// </summary>
        private IDictionary<int, Question> QuestionOfNos { get; set; }

        /// <summary>
        /// Moves to exactly one number lower. A gap stops navigation: with numbers 1, 2 and 4,
        /// pressing Prev on 4 finds no 3 and does nothing. The type tab is switched before the
        /// question is shown.
        /// </summary>
        private void BtnPrev_Click(object sender, EventArgs e)
        {
            var no = Question.QuestionNo - 1;
            if (QuestionOfNos.ContainsKey(no))
            {
                SetQuestionType(QuestionOfNos[no].QuestionType);
                ShowQuestion(QuestionOfNos[no]);
                BtnNext.Enabled = button2.Enabled = no < QuestionOfNos.Max(o => o.Key);
                BtnPrev.Enabled = button1.Enabled = no > QuestionOfNos.Min(o => o.Key);
            }

        }

        /// <summary>
        /// Created on the first resource view, reused by later views, and deleted on disposal.
        /// </summary>
        private string TempPath { get; set; }
        /// <summary>
        /// Adds the button's height to the offsets of the button and its two ancestors to get a
        /// point just below it, then converts it with PointToScreen. The system-wide work area is
        /// set to the parent form's bounds while Show places the menu, then the saved work area is
        /// put back.
        /// </summary>
        private void BtnExecute_Click(object sender, EventArgs e)
        {
            var b = sender as Button;
            var p = new System.Drawing.Point(b.Location.X + b.Parent.Location.X + b.Parent.Parent.Location.X,
                b.Location.Y + b.Parent.Location.Y + b.Parent.Parent.Location.Y + b.Height
                );
            var p2 = this.PointToScreen(p);
            NativeMethods.RECT workArea = new NativeMethods.RECT();
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_GETWORKAREA, 0, ref workArea, 0);
            NativeMethods.RECT formRc = new NativeMethods.RECT { Left = this.ParentForm.Left, Bottom = this.ParentForm.Bottom, Right = this.ParentForm.Right, Top = this.ParentForm.Top };
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref formRc,0);
            contextMenuProgram.Show(p2);
            NativeMethods.SystemParametersInfo(NativeMethods.SPI.SPI_SETWORKAREA, 0, ref workArea, 0);
        }

        /// <summary>
        /// Mirror of BtnPrev_Click: it needs exactly the next number, so it stops at any gap.
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            var no = Question.QuestionNo + 1;
            if (QuestionOfNos.ContainsKey(no))
            {
                SetQuestionType(QuestionOfNos[no].QuestionType);
                ShowQuestion(QuestionOfNos[no]);

                BtnNext.Enabled =button2.Enabled = no < QuestionOfNos.Max(o => o.Key);
                BtnPrev.Enabled = button1.Enabled = no > QuestionOfNos.Min(o => o.Key);
            }
        }

        private void BtnStartExam_MouseEnter(object sender, EventArgs e)
        {
            BtnStartExam.BackColor = Color.FromArgb(100, 149, 237);
        }

        private void BtnStartExam_MouseLeave(object sender, EventArgs e)
        {
            BtnStartExam.BackColor = Color.RoyalBlue;
        }

        /// <summary>
        /// Extracts the attachments of every operation question into TempPath again on each click.
        /// When UseQuestionNoPath is set, each badge number gets its own subfolder, for example
        /// TempPath\3. Sizes use integer division by 1000, so 2,500 bytes shows as " 2K" and 999
        /// bytes as " 0K".
        /// </summary>
        private void BtnResource_Click(object sender, EventArgs e)
        {
            if (TempPath == null)
                TempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(TempPath);
            IList<Wellazo.Dratetra.Exams.UI.Windows.FileDescription> fileList = new List<Wellazo.Dratetra.Exams.UI.Windows.FileDescription>();
            foreach (var q in QuestionNoMapping)
            {
                if (q.Value.QuestionType.IsOperationType && q.Value.SourceAttach != null)
                {
                    QuestionHelper.ExtractZip(q.Value, ExamHelper.UseQuestionNoPath ? System.IO.Path.Combine(TempPath, q.Key.No.ToString()) : TempPath, true);
                  
                }

            }
            // The top level lists files first and folders after them, each without recursion.
            var files = Directory.EnumerateFiles(TempPath);
            var descriptions = from fe in files
                               let fi = new FileInfo(fe)
                               select new Wellazo.Dratetra.Exams.UI.Windows.FileDescription { FullName = fi.FullName, IsFolder = false, ExtName = fi.Extension, Name = fi.Name, Size = $" {fi.Length / 1000}K" };
            foreach (var item in descriptions)
                fileList.Add(item);

            var dirs = Directory.EnumerateDirectories(TempPath);
            var descriptions2 = from fe in dirs
                               let fi = new DirectoryInfo(fe)
                               select new Wellazo.Dratetra.Exams.UI.Windows.FileDescription { FullName = fi.FullName, IsFolder = true, ExtName = "文件夹", Name = fi.Name, Size = null};
            foreach (var item in descriptions2)
                fileList.Add(item);




            // In per-number mode, each top-level folder name, such as "3", maps to that folder's
            // direct files and subfolders, and the viewer gets both this map and the top-level
            // list.
            if (ExamHelper.UseQuestionNoPath)
            {
                Dictionary<string, List<Wellazo.Dratetra.Exams.UI.Windows.FileDescription>> dict = new Dictionary<string, List<Wellazo.Dratetra.Exams.UI.Windows.FileDescription>>();
                foreach (var item in descriptions2)
                {
                    var list = new List<Wellazo.Dratetra.Exams.UI.Windows.FileDescription>();
                    var src = Directory.EnumerateFiles(System.IO.Path.Combine(TempPath, item.Name));
                    var srcDescriptions = from fe in src
                                       let fi = new FileInfo(fe)
                                       select new Wellazo.Dratetra.Exams.UI.Windows.FileDescription { FullName = fi.FullName, IsFolder = false, ExtName = fi.Extension, Name = fi.Name, Size = $" {fi.Length / 1000}K" };
                    foreach (var k in srcDescriptions)
                        list.Add(k);

                    var d = Directory.EnumerateDirectories(System.IO.Path.Combine(TempPath, item.Name));
                    var dirDescriptions = from fe in d
                                          let fi = new DirectoryInfo(fe)
                                          select new Wellazo.Dratetra.Exams.UI.Windows.FileDescription { FullName = fi.FullName, IsFolder = true, ExtName = "文件夹", Name = fi.Name, Size = null };
                    foreach (var k in dirDescriptions)
                        list.Add(k);
                    dict.Add(item.Name,list);
                }
                // Shown modally and topmost, so the click returns only after the viewer closes.
                var resForm = new Wellazo.Dratetra.Exams.UI.Windows.RawResource(dict, fileList) { Topmost = true };
                resForm.ShowDialog();
            }
            else
            {
                var resForm = new Wellazo.Dratetra.Exams.UI.Windows.RawResource(fileList) { Topmost = true };
                resForm.ShowDialog();
            }



        }
    }
}
