/*
 * Test helper that gives each caller a freshly built cage.db from schema.sql, registers the SQLite
 * ADO.NET and EF6 provider factories, clears static AutoMapper state and initializes the
 * Bootstrapper with an optional host container. Tests share the database file and static state, so
 * the assembly attribute runs them one at a time.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using AutoMapper;
using Bralavia.Cage.Factory;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bralavia.Cage.Tests
{
    /// <summary>
    /// Starts the module as the example host does, on a fresh cage.db made from schema.sql.
    /// </summary>
    public static class Module
    {
        public static IUnityContainer Start(IUnityContainer container = null)
        {
            // File.Delete does not throw when the file is absent, so a first run and a rerun both
            // start from an empty database.
            File.Delete("cage.db");
            Sql(File.ReadAllText("schema.sql"));
            DbProviderFactories.RegisterFactory("System.Data.SQLite", SQLiteFactory.Instance);
            DbProviderFactories.RegisterFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // Clears mapper configuration left by an earlier test before Bootstrapper sets it up
            // again.
            Mapper.Reset();
            Bootstrapper.Initialize(container);
            return Bootstrapper.Container;
        }

        public static void Sql(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=cage.db"))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
