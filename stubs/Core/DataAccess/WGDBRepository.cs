// Stand-in for Bralavia.Core.DataAccess.Repositories.WGDB.WGDBRepository<T, TKey> from the maker's
// Bralavia.Core library, which can't be had. It runs SELECT, INSERT and UPDATE built from the
// DTO's [Table], [Column] and [Key] attributes, with values as parameters, on the context's
// connection and transaction (a local SQLite database here).
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Bralavia.Architecture.DataAccess.WGDB;

namespace Bralavia.Core.DataAccess.Repositories.WGDB
{
    public class WGDBRepository<T, TKey> where T : class, new()
    {
        private static readonly string Table = typeof(T).GetCustomAttribute<TableAttribute>()?.Name ?? typeof(T).Name;
        private static readonly PropertyInfo[] Columns = typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite).ToArray();
        private static readonly PropertyInfo Key = Columns.Single(p => p.GetCustomAttribute<KeyAttribute>() != null);
        private static readonly PropertyInfo[] Values = Columns.Where(p => p != Key).ToArray();

        protected WGDBContext Context { get; private set; }
        protected DbConnection Connection { get { return Context.Connection; } }
        protected DbTransaction Transaction { get { return Context.Transaction; } }

        public WGDBRepository(WGDBContext context)
        {
            Context = context;
        }

        private static string ColumnName(PropertyInfo property)
        {
            return property.GetCustomAttribute<ColumnAttribute>()?.Name ?? property.Name;
        }

        private DbCommand Command(string sql, IEnumerable<object> values)
        {
            DbCommand command = Connection.CreateCommand();
            command.Transaction = Transaction;
            command.CommandText = sql;
            int index = 0;
            foreach (object value in values)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + index++;
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        private List<T> Query(string sql, params object[] values)
        {
            using (DbCommand command = Command(sql, values))
            using (DbDataReader reader = command.ExecuteReader())
            {
                return DataReaderMapToList<T>(reader);
            }
        }

        public IEnumerable<T> GetAll()
        {
            return Query($"SELECT * FROM {Table}");
        }

        public T Get(TKey key)
        {
            return Query($"SELECT * FROM {Table} WHERE {ColumnName(Key)} = @p0", key).SingleOrDefault();
        }

        public void Add(T entity)
        {
            string names = string.Join(", ", Values.Select(ColumnName));
            string parameters = string.Join(", ", Values.Select((p, i) => "@p" + i));
            string sql = $"INSERT INTO {Table} ({names}) VALUES ({parameters}); SELECT last_insert_rowid()";
            using (DbCommand command = Command(sql, Values.Select(p => p.GetValue(entity))))
            {
                Key.SetValue(entity, Convert.ChangeType(command.ExecuteScalar(), Key.PropertyType));
            }
        }

        public void Update(T entity)
        {
            string assignments = string.Join(", ", Values.Select((p, i) => ColumnName(p) + " = @p" + i));
            string sql = $"UPDATE {Table} SET {assignments} WHERE {ColumnName(Key)} = @p{Values.Length}";
            using (DbCommand command = Command(sql, Values.Select(p => p.GetValue(entity)).Append(Key.GetValue(entity))))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each column fills the property whose column name matches it, ignoring case; columns
        /// with no such property are skipped and DBNull leaves the property null.
        /// </summary>
        public List<TItem> DataReaderMapToList<TItem>(IDataReader reader) where TItem : new()
        {
            PropertyInfo[] properties = typeof(TItem).GetProperties().Where(p => p.CanWrite).ToArray();
            PropertyInfo[] byColumn = Enumerable.Range(0, reader.FieldCount)
                .Select(i => properties.FirstOrDefault(p => string.Equals(ColumnName(p), reader.GetName(i), StringComparison.OrdinalIgnoreCase)))
                .ToArray();
            var list = new List<TItem>();
            while (reader.Read())
            {
                var item = new TItem();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    PropertyInfo property = byColumn[i];
                    if (property == null)
                    {
                        continue;
                    }
                    object value = reader.GetValue(i);
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(item, value == DBNull.Value ? null : Convert.ChangeType(value, type));
                }
                list.Add(item);
            }
            return list;
        }
    }
}
