// Stand-in for System.Data.SqlClient.SqlCommand on SQL Server, which can't be had: it runs the
// given T-SQL on the local SQLite connection, rewriting only "SELECT TOP n" to "LIMIT n" and
// "ISNULL(" to "IFNULL(".
using System.Data.Common;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    public class SqlCommand : IDisposable
    {
        private static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);

        private readonly DbCommand command;

        public SqlCommand(string commandText, DbConnection connection, DbTransaction transaction)
        {
            command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = ToSQLite(commandText);
        }

        private static string ToSQLite(string sql)
        {
            sql = sql.Replace("ISNULL(", "IFNULL(");
            Match top = Top.Match(sql);
            if (top.Success)
            {
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            return sql;
        }

        public DbDataReader ExecuteReader()
        {
            return command.ExecuteReader();
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
