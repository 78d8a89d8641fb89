/*
 * Repository for cage sessions over the WGDB context: it lists sessions through the base GetAll
 * and fetches the most recent one with a raw SQL query run on the base class's connection and
 * transaction.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Core.DataAccess.Repositories.WGDB;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class SessionRepository : WGDBRepository<SessionModelDto, long>, ISessionRepository
    {
        public WGDBCageContext CageContext
        {
            get { return Context as WGDBCageContext; }
        }

        public SessionRepository(WGDBCageContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Returns null when CAGE_SESSIONS is empty; otherwise the row with the highest
        /// CGS_CAGE_SESSION_ID, mapped to a SessionModelDto by DataReaderMapToList.
        /// </summary>
        public SessionModelDto GetLastSession()
        {
            SessionModelDto model = null;

            // The embedded \r\n breaks only format the SQL text; SQL Server treats them as
            // whitespace.
            var query = "SELECT TOP 1 CGS_CAGE_SESSION_ID, \r\n" +
                                   "CGS_SESSION_NAME, \r\n" +
                                  "CGS_OPEN_USER_ID, \r\n" +
                                   "CGS_OPEN_USER_ID, \r\n" +
                                    "CGS_CLOSE_USER_ID, \r\n" +
                                   "CGS_OPEN_DATETIME, \r\n" +
                                   "CGS_CLOSE_DATETIME \r\n" +
                       "FROM CAGE_SESSIONS \r\n" +
                      "ORDER BY CGS_CAGE_SESSION_ID DESC";
            // The command and reader are disposed before returning, and only the first mapped row
            // is kept.
            using (var command = new SqlCommand(query, Connection, Transaction))
            {
                using (var reader = command.ExecuteReader())
                {
                    var result = DataReaderMapToList<SessionModelDto>(reader);
                    if (result != null && result.Count > 0)
                    {
                        model = result[0];
                    }
                }
            }

            return model;
        }

        public SessionModelDto GetSessionsByUser()
        {
            return null;
        }

        public IEnumerable<SessionModelDto> GetAllSessions()
        {
            return GetAll();
        }
    }
}
