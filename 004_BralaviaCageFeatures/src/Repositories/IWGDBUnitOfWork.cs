/*
 * A unit of work that groups the session, movement and cashier-session repositories. The feature
 * tests resolve it from Unity to read cashier sessions back.
 */
using Bralavia.Core.DataAccess.Repositories;

namespace Bralavia.Cage.Features.Repositories
{
    public interface IWGDBUnitOfWork : IUnitOfWork
    {
        ISessionRepository Sessions { get; }
        IMovementRepository Movements { get; }
        ICashierSessionRepository CashierSessions { get; }
    }
}
