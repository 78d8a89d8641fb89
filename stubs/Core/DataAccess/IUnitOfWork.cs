// Stand-in for Bralavia.Core.DataAccess.Repositories.IUnitOfWork from the maker's Bralavia.Core
// library, which can't be had.
using System;

namespace Bralavia.Core.DataAccess.Repositories
{
    public interface IUnitOfWork : IDisposable
    {
        int Complete();
    }
}
