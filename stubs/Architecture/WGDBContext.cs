// Stand-in for Bralavia.Architecture.DataAccess.WGDB.WGDBContext from the maker's
// Bralavia.Architecture library, which can't be had. InitDB chooses the connectionStrings entry
// named by the DB user name; here that entry points at a local SQLite database.
using System.Configuration;
using System.Data.Common;

namespace Bralavia.Architecture.DataAccess.WGDB
{
    public class WGDBContext
    {
        internal static string ConnectionString { get; private set; }

        private readonly string dbUserName;

        public DbConnection Connection { get; set; }
        public DbTransaction Transaction { get; set; }

        public WGDBContext(string dbUserName)
        {
            this.dbUserName = dbUserName;
        }

        public void InitDB()
        {
            var entry = ConfigurationManager.ConnectionStrings[dbUserName];
            if (entry == null)
            {
                throw new ConfigurationErrorsException($"No connection string named '{dbUserName}'");
            }
            ConnectionString = entry.ConnectionString;
        }
    }
}
