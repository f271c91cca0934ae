using System.Data.Common;
using System.Data.Entity;

namespace Wellazo.Data.Entity
{
    /// <summary>
    /// 数据库上下文基类。
    /// </summary>
    public class ExtensionDbContext : DbContext
    {
        /// <summary>
        /// True means the context owns the connection and disposes it along with itself.
        /// </summary>
        public ExtensionDbContext(DbConnection connection)
            : base(connection, true)
        {
        }
    }
}
