/*
 * Repository for cashier session records over the WGDB context; it adds a typed accessor for that
 * context and passes the base class GetAll through as GetAllSessions.
 */
using System.Collections.Generic;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Core.DataAccess.Repositories.WGDB;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class CashierSessionRepository : WGDBRepository<CashierSessionModelDto, long>, ICashierSessionRepository
    {
        /// <summary>
        /// Null if the base Context is not a WGDBCageContext.
        /// </summary>
        public WGDBCageContext CageContext
        {
            get { return Context as WGDBCageContext; }
        }

        public CashierSessionRepository(WGDBCageContext context)
            : base(context)
        {
        }

        public IEnumerable<CashierSessionModelDto> GetAllSessions()
        {
            return GetAll();
        }
    }
}
