// Namespaces that LoginWindow imports with a using directive but from which it takes no type. Empty
// namespaces of the Wellazo library do not reach this assembly, so they are declared here; they hold nothing.
namespace Wellazo.Dratetra.Exams.Clients.Configuration { }
namespace Wellazo.Exams.Clients.Configuration { }
namespace Wellazo.Exams.DataAccess.CommandModels { }
namespace Wellazo.Exams.Handlers { }
namespace Wellazo.Windows.ChoiceItem { }
namespace Exam.Core { }
namespace Exam.Repository { }
