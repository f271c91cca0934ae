// SCAFFOLD: compile-only placeholders of types and members that are being written now, grouped by owner.
// Not behaviour. Each owner moves its part into real files and deletes it here; this file must end empty
// and be deleted before the client work is done.
using System;
using System.Collections.Generic;

// ===================================================================== OWNER: bank (question bank)

// ===================================================================== OWNER: net (server communication)
namespace Wellazo.Communications { public interface IPackage { } }
namespace Wellazo.Net {
  public class TcpClient : IDisposable {
    public void Dispose() => throw new NotImplementedException();
    public event EventHandler<Wellazo.EventArgs<SocketChannel>> OnConnected; public event EventHandler<Wellazo.EventArgs<SocketChannel>> OnDisConnected; public event EventHandler<Wellazo.EventArgs<SocketChannel>> OnDisableConnected;
    public SocketChannel Connect(SocketChannel channel, Wellazo.Dratetra.Exams.Communications.Protocols.ExamPackageProcessor processor, ConnectionMethod method, int retry) => throw new NotImplementedException();
    public Wellazo.Communications.IPackage Request(SocketChannel channel, Wellazo.Communications.IPackage package, int timeout) => throw new NotImplementedException();
    public System.Threading.Tasks.Task<Wellazo.Communications.IPackage> RequestAsync(SocketChannel channel, Wellazo.Communications.IPackage package, int timeout) => throw new NotImplementedException();
    public void Send(SocketChannel channel, Wellazo.Communications.IPackage package) => throw new NotImplementedException();
  }
  public class SocketChannel { public SocketChannel(System.Net.Sockets.Socket socket, CommunicationMode mode, object a, object b) { } public IPChannelEndPoint RemoteEndPoint { get; set; } public IPChannelEndPoint LocalEndPoint { get; } public bool Connected { get; } }
  public class IPChannelEndPoint { public IPChannelEndPoint(System.Net.IPEndPoint ep) { } public System.Net.IPEndPoint IPEndPoint { get; } }
  public enum CommunicationMode { Aggreance } public enum ConnectionMethod { Permanent }
}
namespace Wellazo.Dratetra.Exams.Communications.Protocols {
  public enum LoginMethodType { }
  public class ExamPackage : Wellazo.Communications.IPackage { public PackageType PackageType { get; } }
  public class CommandPackage : ExamPackage { public CommandPackage(CommandType command) { } public CommandType Command { get; } public Guid Identity { get; } }
  public class SystemParamterPackage : ExamPackage { public bool AutoOpenClient { get; } public Wellazo.Exams.ExciseFunction ExciseFunction { get; } public int FilePort { get; } public bool LoginExcise { get; } public bool ShowQCR { get; } public bool ShowScore { get; } public int StatusInterval { get; } public string Title { get; } public int UploadInterval { get; } }
  public class ExamModePackage : ExamPackage { public Wellazo.Exams.ExamMode ExamMode { get; } public List<Wellazo.Exams.QuestionBankInfo> Subjects { get; } }
  public class ResponsePackage : ExamPackage { public Guid RequestIdentity { get; set; } public ResponseResult Result { get; } }
  public class StartExamResponsePackage : ResponsePackage { }
  public class UploadAnswerPackage : ExamPackage { public UploadAnswerPackage(object x) { } public string StudentNo { get; set; } public int LeftTime { get; set; } public byte[] Answers { get; set; } }
  public class DownloadDataCommandPackage : CommandPackage { public DownloadDataCommandPackage(CommandType c, bool b) : base(c) { } public string No { get; set; } public byte[] ToByteArray() => throw new NotImplementedException(); }
  public class CommitPaperPackage : ExamPackage { public CommitPaperPackage(string no, byte score) { } public IDictionary<string, int> ItemsScore { get; set; } }
  public class TransferPaperPackage : ExamPackage { [Flags] public enum PositionType { Begin = 1, End = 2 } public enum FileType { Xml, Zip } public byte[] Content { get; } public PositionType Postion { get; } public FileType TranferFileType { get; } }
  public class DelayPackage : CommandPackage { public DelayPackage() : base(default) { } public int Seconds { get; } }
  public class ExamPackageProcessor {
    public int MaxProcessThreadCount { get; set; } public event EventHandler<Wellazo.EventArgs<Wellazo.Communications.IPackage>> ProcessComplete;
    public ExamPackage CreateLoginPackage(string name, string no, bool isExcise) => throw new NotImplementedException(); public ExamPackage CreateStartExamPackage(string id) => throw new NotImplementedException();
  }
  public enum PackageType { ScreenRequest, Command, TranferPaper }
  public enum CommandType { SystemParamter, Mode, DownLoadPaperData, CountDown, AllowContinueChoice, LogOff, ForceClosed }
  public enum ResponseResult { Done }
}
namespace Wellazo.Dratetra.Exams.Communications.V2Protocols {
  public class LoginResponsePackage : Wellazo.Dratetra.Exams.Communications.Protocols.ResponsePackage {
    public new List<LoginResponseResult> Result { get; }
    public class LoginResponseResult { public string BatchNo { get; set; } public string ExamId { get; set; } public bool? HasDemoFile { get; set; } public string Subject { get; set; } public string SubjectId { get; set; } public string QuestionBankFileName { get; set; } }
  }
}
namespace Wellazo.Dratetra.Exams.Communications.Models { public class ExciseScore { public DateTime ExamTime { get; set; } public string ItemsScore { get; set; } public string QuestionTypeId { get; set; } public int Score { get; set; } public int SetNo { get; set; } public Guid StudentId { get; set; } public Guid SubjectId { get; set; } public int ExamTimes { get; set; } } }
namespace Wellazo.IO.FileWatchers {
  public class ChangedFile { public string Name { get; } public string RemovedName { get; } public static int CombineChangedFiles(IList<ChangedFile> changed, out IList<ChangedFile> exist, out IList<ChangedFile> removed) => throw new NotImplementedException(); }
  public class FileChangedWatcher { public IEnumerable<ChangedFile> DequeueChangedFiles() => throw new NotImplementedException(); }
}
namespace Wellazo.Net.Web.Server { public partial class HttpServer { public HttpServer(string root, int port) => throw new NotImplementedException(); } }
namespace Wellazo.Attributes { public static class EnumExtensions { public static string ToString2(this Enum e) => throw new NotImplementedException(); } }

// ===================================================================== OWNER: exam (exam session and grading)
namespace Wellazo.Exams {
  public partial class ExamContext {
    public ExamMode ExamMode { get; set; } public Student ExamStudent { get; set; } public ExamStatus ExamStatus { get; set; }
    public QuestionBankInfo QuestionBank { get; set; } public bool IsTimeLimited { get; set; } public TimeSpan AllowTime { get; set; } public TimeSpan LeftTime { get; }
    public string Id { get; set; } public string ExamStudentPath { get; } public Wellazo.IO.FileWatchers.FileChangedWatcher FileChangedWatcher { get; }
    public GradeMethod GradeMethod { get; set; } public bool ShowScore { get; set; } public TimeSpan PassTime { get; }
    public void CommitPaper(GradeMethod method, int seconds, bool force) => throw new NotImplementedException();
    public void Grade(Wellazo.Exams.DataAccess.Question question) => throw new NotImplementedException(); public int Score { get; set; }
    public void InitliazePaper(bool noShuffleOptions, bool localUnAnsweredQuestion) => throw new NotImplementedException();
    public void StartExam() => throw new NotImplementedException();
    public event EventHandler<EventArgs<ExamContext>> AfterCommitPaper;
    public event EventHandler<EventArgs<ExamContext>> OnTimer;
    public virtual System.Threading.Tasks.Task<bool> InitliazeDbConext() => throw new NotImplementedException();
  }
  public enum GradeMethod { All, None }
  public class QuestionEventArgs : System.EventArgs { public Wellazo.Exams.DataAccess.Question Question { get; set; } }
  public delegate void QuestionEventHandler(object sender, QuestionEventArgs e);
}
namespace Wellazo.Exams.Dratetra.Scores {
  public class ScoreFactory { public IScore Create(Wellazo.Exams.DataAccess.QuestionType type) => throw new NotImplementedException(); public IScore Create(Wellazo.Exams.DataAccess.QuestionType type, object a, object b) => throw new NotImplementedException(); }
  public interface IScore { void CheckEnvironment(string questionTypeNo); }
}
namespace ExpertPdf.RtfToPdf { public class PdfConverter { public PdfDocumentOptions PdfDocumentOptions { get; } public byte[] GetPdfBytesFromRtfString(string rtf) => throw new NotImplementedException(); } public class PdfDocumentOptions { public int TopMargin, RightMargin, LeftMargin, BottomMargin; } }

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
