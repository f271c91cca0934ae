using System.Data.Common;
using System.Data.Entity;
using Wellazo.Data.Entity;

namespace Wellazo.Exams.DataAccess.Contexts
{
    /// <summary>
    /// 题库（SQLite）。
    /// </summary>
    public partial class ExamDbContext : ExtensionDbContext
    {
        public ExamDbContext(DbConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// 试卷方案。
        /// </summary>
        public virtual DbSet<PaperSolution> Solutions { get; set; }
    }
}
