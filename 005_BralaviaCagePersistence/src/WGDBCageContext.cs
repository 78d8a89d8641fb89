/*
 * WGDB context for the cage, built from a user name read from the DBUserName key of the SiteConfig
 * config section and passed to the WGDBContext base constructor.
 */
using System.Configuration;
using Bralavia.Architecture.DataAccess.WGDB;
using System.Diagnostics;

namespace Bralavia.Cage.Persistence
{
    public class WGDBCageContext : WGDBContext
    {
        private static string dbUserName = null;
        public static string WGDBUserName
        {
            get
            {
                // Rereads the section while the cached value is null or empty.
                if (string.IsNullOrEmpty(dbUserName))
                {
                    var config = ConfigurationManager.GetSection("SiteConfig") as System.Collections.Specialized.NameValueCollection;
                    dbUserName = config["DBUserName"];
                }
                return dbUserName;
            }
        }

        public WGDBCageContext()
            : base(WGDBUserName)
        {
            Trace.WriteLine(string.Format("Initializing WGDB context {0} ...", WGDBUserName));
        }
    }
}
