/*
 * Entity Framework repository for terminals: it reads every row of the Terminals set on
 * CageContext into a list, so the query runs at once rather than on enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Core.DataAccess.Repositories.EF;

namespace Bralavia.Cage.Persistence.Repositories
{
    public class TerminalRepository : EFRepository<TerminalModelDto>, ITerminalRepository
    {
        public CageContext CageContext
        {
            get { return Context as CageContext; }
        }

        public TerminalRepository(CageContext context) : base(context)
        {
        }

        public IEnumerable<TerminalModelDto> GetAllTerminals()
        {
            return CageContext.Terminals.ToList();
        }
    }
}
