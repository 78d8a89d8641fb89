/*
 * A disposable feature that returns the stored movements as a sequence in Result.Dto, which the
 * tests turn into arrays.
 */
using System;
using System.Collections.Generic;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Movements
{
    public interface IGetMovementListFeature : IDisposable
    {
        Result<IEnumerable<MovementOutputDto>> Execute();
    }
}
