/*
 * Entity Framework context over the cage database, opened through the connection string named by
 * the ContextConnectionStringName app setting and exposing sessions and terminals.
 */
using System;
using System.Data.Entity;
using System.Configuration;
using System.Diagnostics;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;

namespace Bralavia.Cage.Persistence
{
    public class CageContext : DbContext
    {
        /// <summary>
        /// Cached after the first read; while the setting is missing or empty, each access rereads
        /// it and throws.
        /// </summary>
        private static string connectionStringName = null;
        protected static string ConnectionStringName
        {
            get
            {
                if (string.IsNullOrEmpty(connectionStringName))
                {
                    connectionStringName = ConfigurationManager.AppSettings["ContextConnectionStringName"];
                    if (string.IsNullOrEmpty(connectionStringName))
                    {
                        throw new Exception("The configuration AppSetting ContextConnectionStringName must be informed. Add <add key=\"ContextConnectionStringName\" value=\"connection_string_name\" /> in the <appSettings> section in the config file");
                    }
                }
                return connectionStringName;
            }
        }

        /// <summary>
        /// The name= prefix makes Entity Framework require that named entry in the config file's
        /// connection strings.
        /// </summary>
        public CageContext()
            : base("name=" + ConnectionStringName)
        {
            Trace.WriteLine(string.Format("Initializing EF context {0} ...", ConnectionStringName));
            // Related entities are not loaded on access, so queries must load them explicitly.
            Configuration.LazyLoadingEnabled = false;
        }

        public virtual DbSet<SessionModelDto> Sessions { get; set; }
        public virtual DbSet<TerminalModelDto> Terminals { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // A null initializer stops Entity Framework from creating or checking the schema.
            Database.SetInitializer<CageContext>(null);
            base.OnModelCreating(modelBuilder);
        }
    }
}
