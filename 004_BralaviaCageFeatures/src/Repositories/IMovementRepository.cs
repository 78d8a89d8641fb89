/*
 * Adds movement rows, and reads back either all of them or a single last one.
 */
using System.Collections.Generic;
using Bralavia.Cage.Features.Repositories.Dto;

namespace Bralavia.Cage.Features.Repositories
{
    public interface IMovementRepository
    {
        void Add(MovementModelDto movement);
        IEnumerable<MovementModelDto> GetAllMovements();
        MovementModelDto GetLastMovement();
    }
}
