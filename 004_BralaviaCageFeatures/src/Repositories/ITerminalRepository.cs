/*
 * Read-only terminal storage, with one call that returns all terminal rows.
 */
using System.Collections.Generic;
using Bralavia.Cage.Features.Repositories.Dto;

namespace Bralavia.Cage.Features.Repositories
{
    public interface ITerminalRepository
    {
        IEnumerable<TerminalModelDto> GetAllTerminals();
    }
}
