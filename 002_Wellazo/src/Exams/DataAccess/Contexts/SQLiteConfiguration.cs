using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Wellazo.Exams.DataAccess.Contexts
{
    /// <summary>
    /// EF6 的 SQLite 配置（ExamDbContext 以 DbConfigurationType 特性指定它）。
    /// netstandard 版的 SQLiteConnection 不给出提供程序工厂，这里为它指定 SQLiteFactory。
    /// </summary>
    public class SQLiteConfiguration : DbConfiguration
    {
        public SQLiteConfiguration()
        {
            // Both the factory and the services are registered under the invariant name
            // "System.Data.SQLite".
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new ProviderFactoryResolver());
        }

        private class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                // A SQLiteConnection gets SQLiteFactory directly; any other connection falls back
                // to DbProviderFactories.
                if (connection is SQLiteConnection)
                    return SQLiteFactory.Instance;
                return DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
