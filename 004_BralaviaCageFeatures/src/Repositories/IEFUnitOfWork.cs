/*
 * A unit of work that adds a terminal repository to IUnitOfWork.
 */
using Bralavia.Core.DataAccess.Repositories;

namespace Bralavia.Cage.Features.Repositories
{
    public interface IEFUnitOfWork : IUnitOfWork
    {
        ITerminalRepository Terminals { get; }
    }
}
