// Namespaces that the client's files import with a using directive but from which they take no
// type. Declaring them here lets those using directives resolve; they hold nothing.
namespace Wellazo.DesignPatterns.Command { }
namespace Wellazo.Data.Entity.Core { }
namespace Wellazo.Dratetra.Exams.Clients.Business { }
namespace Wellazo.Dratetra.Exams.Clients.Configuration { }
namespace Wellazo.Dratetra.Exams.Clients.WebServices { }
namespace Wellazo.Dratetra.Exams.Communications { }
namespace Wellazo.Dratetra.Exams.Scores { }
namespace Wellazo.Dratetra.Exams.UI.Scores { }
namespace Wellazo.Enums { }
namespace Wellazo.Exams.Clients.Configuration { }
namespace Wellazo.Exams.DataAccess.CommandModels { }
namespace Wellazo.Exams.DataAccessEntityFramework { }
namespace Wellazo.Exams.Dratetra.Exam.ImportExport.Solutions { }
namespace Wellazo.Exams.Extenstions { }
namespace Wellazo.Exams.Handlers { }
namespace Wellazo.Exams.Licence { }
namespace Wellazo.Exams.UserManagement { }
namespace Wellazo.IO.FileSystem { }
namespace Wellazo.Net.Web.Http.Client { }
namespace Wellazo.Windows.ChoiceItem { }
namespace Wellazo.Wpf.Primitives { }
namespace Exam.Code { }
namespace Exam.Core { }
namespace Exam.Repository { }
namespace Exam.UI { }
