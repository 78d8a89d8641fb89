/*
 * Cage session storage: fetch one by Id, add, update, fetch the last one, or list them all.
 */
using System.Collections.Generic;
using Bralavia.Cage.Features.Repositories.Dto;

namespace Bralavia.Cage.Features.Repositories
{
    public interface ISessionRepository
    {
        SessionModelDto Get(long id);
        void Add(SessionModelDto session);
        void Update(SessionModelDto session);
        SessionModelDto GetLastSession();
        IEnumerable<SessionModelDto> GetAllSessions();
    }
}
