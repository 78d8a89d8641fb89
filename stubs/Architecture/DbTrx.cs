// Stand-in for Bralavia.Architecture.DataAccess.WGDB.DbTrx from the maker's Bralavia.Architecture
// library, which can't be had: it opens a SQLite connection with the connection string that
// WGDBContext.InitDB chose and begins a transaction on it.
using System.Data.Common;
using System.Data.SQLite;

namespace Bralavia.Architecture.DataAccess.WGDB
{
    public class DbTrx
    {
        public DbTransaction SqlTransaction { get; private set; }

        public DbTrx()
        {
            var connection = new SQLiteConnection(WGDBContext.ConnectionString);
            connection.Open();
            SqlTransaction = connection.BeginTransaction();
        }
    }
}
