// Stand-in for Bralavia.Core.DataAccess.Repositories.EF.EFRepository<T> from the maker's
// Bralavia.Core library, which can't be had: it only holds the Entity Framework context.
using System.Data.Entity;

namespace Bralavia.Core.DataAccess.Repositories.EF
{
    public class EFRepository<T> where T : class
    {
        protected DbContext Context { get; private set; }

        public EFRepository(DbContext context)
        {
            Context = context;
        }
    }
}
