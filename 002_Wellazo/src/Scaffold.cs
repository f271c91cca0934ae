// SCAFFOLD: compile-only placeholders of types and members that are being written now, grouped by owner.
// Not behaviour. Each owner moves its part into real files and deletes it here; this file must end empty
// and be deleted before the client work is done.
using System;
using System.Collections.Generic;

// ===================================================================== OWNER: bank (question bank)

// ===================================================================== OWNER: exam (exam session and grading)

// ===================================================================== OWNER: forms (WinForms screens)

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
