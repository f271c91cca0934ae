using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.IO;
using System.Linq;
using Wellazo.Data.Entity;

namespace Wellazo.Exams.DataAccess.Contexts
{
    /// <summary>
    /// 题库（SQLite）。表结构见程序目录下的 ExamDbContext.sql：表名即类名，外键列为“导航属性名_Id”。
    /// </summary>
    [DbConfigurationType(typeof(SQLiteConfiguration))]
    public class ExamDbContext : ExtensionDbContext
    {
        /// <summary>
        /// Runs once per AppDomain, before the first context, so every ExamDbContext gets this
        /// initializer.
        /// </summary>
        static ExamDbContext()
        {
            Database.SetInitializer(new UpdateDatabaseInitializer());
        }

        public ExamDbContext(DbConnection connection)
            : base(connection)
        {
        }

        /// <summary>
        /// 首次访问题库时按 ExamDbContext.sql 补建缺少的表（默认 true）。
        /// </summary>
        public bool UpdateDatabase { get; set; } = true;

        /// <summary>
        /// 最大套号（没有组卷信息时为 0）。
        /// </summary>
        public int MaxSetNo => SetInfos.Max(o => o.No) ?? 0;

        /// <summary>
        /// 试卷方案。
        /// </summary>
        public virtual DbSet<PaperSolution> Solutions { get; set; }

        public virtual DbSet<Question> Questions { get; set; }

        /// <summary>
        /// 整套试卷的练习记录。
        /// </summary>
        public virtual DbSet<ExamHistory> ExamHistory { get; set; }

        /// <summary>
        /// 组卷信息。
        /// </summary>
        public virtual DbSet<SetInfo> SetInfos { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Table names are the class names, with no plural form, matching ExamDbContext.sql.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // 主键由题库或程序给出（Guid.NewGuid()），不由数据库生成。
            modelBuilder.Conventions.Remove<StoreGeneratedIdentityKeyConvention>();
            // A null Parent marks a root knowledge point; Children is the reverse side of the same
            // foreign key.
            modelBuilder.Entity<Knowledge>().HasOptional(o => o.Parent).WithMany(o => o.Children);
            modelBuilder.Entity<KnowledgeQuestionCount>().HasRequired(o => o.Knowledge).WithMany(o => o.QuestionCounts);
            // Version has no DbSet, so this call is what puts it in the model.
            modelBuilder.Entity<Version>();
        }

        private class UpdateDatabaseInitializer : IDatabaseInitializer<ExamDbContext>
        {
            public void InitializeDatabase(ExamDbContext context)
            {
                // EF6 runs the initializer once per context type per AppDomain. UpdateDatabase
                // only matters on the context that first triggers it. A missing ExamDbContext.sql
                // throws here.
                if (context.UpdateDatabase)
                    context.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExamDbContext.sql")));
            }
        }
    }
}
