/*
 * Fetches a cashier session row by Id and writes an edited one back.
 */
using Bralavia.Cage.Features.Repositories.Dto;

namespace Bralavia.Cage.Features.Repositories
{
    public interface ICashierSessionRepository
    {
        CashierSessionModelDto Get(long id);
        void Update(CashierSessionModelDto session);
    }
}
