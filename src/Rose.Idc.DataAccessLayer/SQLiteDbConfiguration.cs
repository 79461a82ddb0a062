/*
 * Registers System.Data.SQLite with Entity Framework 6 under both invariant names, each sharing
 * the same provider services. It also sets no database initializer for ROSEDBIdcEntities, so EF
 * neither creates nor checks the schema; Schema.sql builds it.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Rose.Idc.DataAccessLayer
{
    // The database stand-in: ROSEDBIdcEntities runs on SQLite (see Idc.ssdl and Schema.sql).
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetDatabaseInitializer<ROSEDBIdcEntities>(null);
        }
    }
}
