// SCAFFOLD: compile-only placeholders of types and members that are being written now, grouped by owner.
// Not behaviour. Each owner moves its part into real files and deletes it here; this file must end empty
// and be deleted before the client work is done.
using System;
using System.Collections.Generic;

// ===================================================================== OWNER: bank (question bank)

// ===================================================================== OWNER: exam (exam session and grading)

// ===================================================================== OWNER: forms (WinForms screens)
namespace Wellazo.Exams.Dratetra {
  public class FrmLogin : System.Windows.Forms.Form { public FrmLogin(Wellazo.Exams.DataAccess.PaperSolution solution) { } }
  public class QuestionTypeEventArgs : System.EventArgs { public Wellazo.Exams.DataAccess.QuestionType QuestionType { get; set; } public System.Windows.Forms.Button Button { get; set; } }
  public delegate void QuestionTypeEventHandler(object sender, QuestionTypeEventArgs e);
  public class ChoiceFrm : System.Windows.Forms.Form { public ChoiceFrm(Wellazo.Dratetra.Exams.Clients.ExamContext context, Wellazo.Exams.DataAccess.QuestionType type) { } }
  public class FrmGrade : System.Windows.Forms.Form { public FrmGrade(Wellazo.Dratetra.Exams.Clients.ExamContext context, int score) { } }
  public class FrmAnalyse : System.Windows.Forms.Form { public FrmAnalyse(string analyse) { } public static FrmAnalyse Instance { get; set; } }
  internal class QuestionTypeIcon { internal static System.Resources.ResourceManager ResourceManager { get; } }
}
namespace Wellazo.Exams.Dratetra.UI.Forms {
  public class FrmQuestionWithoutAttachment : System.Windows.Forms.Form { public FrmQuestionWithoutAttachment(Wellazo.Collections.GroupDictionary<Wellazo.Exams.DataAccess.QuestionType, Wellazo.Exams.DataAccess.Question> questions, Wellazo.Exams.ExamContext context, bool a, object b = null) { } }
  public class ExamBarFrm : System.Windows.Forms.Form, Wellazo.Exams.UI.Forms.IExamBarFrm { public ExamBarFrm(System.Windows.Forms.Form owner, Wellazo.Exams.DataAccess.PaperSolution solution, Wellazo.Exams.ExamContext context) { } public bool ShowProcess { get; set; } public bool AutoHide { get; set; } public void Commit(Wellazo.Exams.DataAccess.Question q) => throw new NotImplementedException(); }
  public class Splash : System.Windows.Forms.Form { }
  public class NoteFrm : System.Windows.Forms.Form { public NoteFrm(string note) { } public bool IsModified { get; } public string Note { get; } }
  public class GradeRuleForms : System.Windows.Forms.Form { public GradeRuleForms(Wellazo.Exams.DataAccess.Question q) { } }
}
namespace Wellazo.Exams.Dratetra.UserControls {
  public class KnowledgeTree : System.Windows.Forms.UserControl {
    public event EventHandler<Wellazo.EventArgs<TreeViewItem>> NodeClick;
    public void InitliazeTree(IDictionary<Wellazo.Exams.DataAccess.Subject, Wellazo.Collections.Trees.Tree<Wellazo.Exams.DataAccess.Knowledge>> trees, Wellazo.Exams.DataAccess.QuestionType[] types) => throw new NotImplementedException();
    public void UpdateTree(Wellazo.Exams.DataAccess.Subject[] subjects, Wellazo.Exams.DataAccess.QuestionType[] types) => throw new NotImplementedException();
  }
}
namespace Wellazo.Exams {
  public interface IQuestionFileHelper { string ExeDefaultPath(IQuestionType type); System.Drawing.Image Query(IQuestionType type, bool over = false, bool noattach = false); }
}
namespace Wellazo.Exams.UI.Forms.UserControls { internal class UCOperationResource { internal static System.Drawing.Bitmap _2 => throw new NotImplementedException(); internal static System.Drawing.Bitmap _4 => throw new NotImplementedException(); internal static System.Drawing.Bitmap 工具箱 => throw new NotImplementedException(); internal static System.Drawing.Bitmap 考生文件夹 => throw new NotImplementedException(); internal static System.Drawing.Bitmap 原始素材 => throw new NotImplementedException(); } }
namespace Wellazo.Exams.UI.Forms {
  public interface IExamBarFrm { bool AutoHide { get; } int Height { get; } void Commit(Wellazo.Exams.DataAccess.Question q); }
  public class FileChecker { public string StudentPath { get; set; } public IDictionary<string, System.Diagnostics.Process> CheckFile(string path) => throw new NotImplementedException(); }
}
namespace Wellazo.Windows.Forms {
  public static class ExtendedMessageBox { public static System.Windows.Forms.DialogResult Show(IntPtr owner, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, int timeoutMs) => throw new NotImplementedException(); }
}
namespace Wellazo.Windows.Text { public static class RichTextHelper { public static void InsertImage(this System.Windows.Forms.RichTextBox box, System.Drawing.Image image) => throw new NotImplementedException(); public static System.Windows.Forms.RichTextBox AppendString(this System.Windows.Forms.RichTextBox rich, string text, System.Drawing.Color color, System.Windows.Forms.RichTextBox temp) => throw new NotImplementedException(); public static System.Windows.Forms.RichTextBox AppendRtf(this System.Windows.Forms.RichTextBox rich, string rtf, System.Windows.Forms.RichTextBox temp, System.Drawing.Color color) => throw new NotImplementedException(); } }
namespace Wellazo.Windows.SDKs {
  public static class NativeMethods {
    public enum SPI : uint { GET_WORK_AREA, SPI_GETWORKAREA, SET_WORK_AREA, SPI_SETWORKAREA, GET_DESKTOP_WALLPAPER, SET_DESKTOP_WALLPAPER }
    public struct RECT { public int Left, Top, Right, Bottom; }
    public static bool SystemParametersInfo(SPI action, uint p, ref RECT r, uint f) => throw new NotImplementedException();
    public static bool SystemParametersInfo(SPI action, int p, ref RECT r, int f) => throw new NotImplementedException();
    public static bool SystemParametersInfo(SPI action, uint p, System.Text.StringBuilder s, int f) => throw new NotImplementedException();
    public static bool SystemParametersInfo(SPI action, int p, System.Text.StringBuilder s, int f) => throw new NotImplementedException();
  }
}
namespace Wellazo.Dratetra.Exams.Clients.UI.Forms {
  public class Process : System.Windows.Forms.Form { public void SetProcess(int value) => throw new NotImplementedException(); }
  public class SetServer : System.Windows.Forms.Form { public System.Net.IPEndPoint ServerIpEndPoint { get; } }
  public class DownloadFile : System.Windows.Forms.Form { public DownloadFile(string path) { } }
  public class ChoiceQuestionBank : System.Windows.Forms.Form { public ChoiceQuestionBank(List<Wellazo.Exams.QuestionBankInfo> subjects) { } public Wellazo.Exams.QuestionBankInfo Subject { get; } public static Wellazo.Exams.QuestionBankInfo Show(List<Wellazo.Exams.QuestionBankInfo> subjects) => throw new NotImplementedException(); }
  public class ClientWinFormStarter : Wellazo.Dratetra.Exams.UI.IWinFormStarter { public void StartAction(Action a) => throw new NotImplementedException(); public System.Windows.Forms.Form StartSpeicalExamFormWithQuestionType(object questions, int setNo) => throw new NotImplementedException(); public System.Windows.Forms.Form StartFrmQuestionWithoutAttachment(Wellazo.Collections.GroupDictionary<Wellazo.Exams.DataAccess.QuestionType, Wellazo.Exams.DataAccess.Question> q, Wellazo.Exams.ExamMode mode, bool b) => throw new NotImplementedException(); public void StartNoteForm(Wellazo.Exams.DataAccess.Question q) => throw new NotImplementedException(); }
}
namespace Wellazo.Dratetra.Exams.UI {
  public static class WinFormStartHelper { public static IWinFormStarter WinFormStarter { get; set; } }
  public interface IWinFormStarter { void StartAction(Action a); System.Windows.Forms.Form StartSpeicalExamFormWithQuestionType(object questions, int setNo); System.Windows.Forms.Form StartFrmQuestionWithoutAttachment(Wellazo.Collections.GroupDictionary<Wellazo.Exams.DataAccess.QuestionType, Wellazo.Exams.DataAccess.Question> q, Wellazo.Exams.ExamMode mode, bool b); void StartNoteForm(Wellazo.Exams.DataAccess.Question q); }
}
namespace Wellazo.Dratetra.Exams.UI.Forms { public class ExamForm : System.Windows.Forms.Form { } }

// ===================================================================== OWNER: wpf (WPF windows and controls, 015)
namespace Wellazo.Dratetra.Exams.UI {
  public interface IInitliazableControl { void Initliaze(); System.Windows.Window MainWindow { get; set; } }
  public enum QuestionStatus { NoDo, Correct, Error }
  public static class QuestionTypeGetter { public static Uri ImageUri(Wellazo.Exams.DataAccess.QuestionType t) => throw new NotImplementedException(); }
  public static class ExamPathHelper { public static void OpenExamPath(Wellazo.Exams.Student s) => throw new NotImplementedException(); }
  public class SearchSetting : System.Windows.Window { public SearchSetting(List<Wellazo.Exams.DataAccess.QuestionType> types) { } public List<Wellazo.Exams.DataAccess.QuestionType> SelectQuestionTypes { get; } }
  public static class Switcher { public static T Switch<T>(T current, T a, T b) => throw new NotImplementedException(); }
  public delegate bool EventHandlerReturn(object sender, System.EventArgs e);
}
namespace Wellazo.Dratetra.Exams.UI.Windows {
  public class Main : System.Windows.Window { public Main(Wellazo.Exams.DataAccess.Contexts.ExamDbContext db, string version, string name, object x, WorkMode mode) { } public bool ShowQCRImage { get; set; } public event EventHandler<Wellazo.Exams.Dratetra.SetNoEventArgs> OnStartExam; }
  public enum WorkMode { Default, Net, PC, Exercise }
  public class FileDescription { public string ExtName { get; set; } public string FullName { get; set; } public bool IsFolder { get; set; } public string Name { get; set; } public string Size { get; set; } }
  public class RawResource : System.Windows.Window { public RawResource(IList<FileDescription> files) { } public RawResource(Dictionary<string, List<FileDescription>> groups, IList<FileDescription> files) { } }
  public class AnalyseWindow : System.Windows.Window { public void ShowQuestiion(Wellazo.Exams.DataAccess.Question q) => throw new NotImplementedException(); }
}
namespace Wellazo.Dratetra.Exams.UI.Properties { internal class Resources { } }
namespace Wellazo.Dratetra.Exam.Configuration {
  public partial class CustomInfoConfiguration { public ShowElement Enroll { get; } public ShowElement Print { get; } public ShowElement Seek { get; } public object ExamTime { get; } public object CerTime { get; } }
}
namespace Wellazo.Dratetra.Exams.UI.UserControls {
  public class MainButton : System.Windows.Controls.Button { public string Text { get; set; } public bool CanUse { get; set; } public bool IsChoiced { get; set; } }
  public class MyExcise : System.Windows.Controls.UserControl {
    public Wellazo.Exams.DataAccess.Contexts.ExamDbContext ExamDbContext { get; set; } public event EventHandler<Wellazo.EventArgs<int>> OnExam; public event EventHandler OnMyCollectionClick; public event EventHandler OnNoteClick;
    public object EnrollConfig { get; set; } public object PrintConfig { get; set; } public object SeekGradeConfig { get; set; } public object ExamTime { get; set; } public object CerGetTime { get; set; }
    public Wellazo.Exams.Dratetra.IEncryptModuleEntry EncryptModule { get; set; } public void Initliaze() => throw new NotImplementedException();
  }
  public class ChoiceGradeControl : System.Windows.Controls.UserControl { public void UpdateQuestions(object questions) => throw new NotImplementedException(); }
  public class UCPie : System.Windows.Controls.UserControl { public void SetData(int a, int b, int c) => throw new NotImplementedException(); }
  public class UCBarChart : System.Windows.Controls.UserControl { public void SetData(System.Collections.IEnumerable datas, string name, string value) => throw new NotImplementedException(); }
  public class UCContractUs : System.Windows.Controls.UserControl { }
}
namespace Wellazo.Dratetra.Exams.UI.UserControls {
  // What the XAML of these code-behind files would generate (their .xaml is not written yet).
  public partial class QuestionTypeButton { void InitializeComponent() { } }
  public partial class SheetButton { void InitializeComponent() { } }
  public partial class TutorialVideo { void InitializeComponent() { } }
  public partial class UCChoiceQuestion { void InitializeComponent() { } System.Windows.Controls.Button BtnDone, BtnError, BtnUnDo, BtnStart; System.Windows.Controls.Panel BtnPanels; System.Windows.Controls.TextBlock txtKnowledge; }
}
