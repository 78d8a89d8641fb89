/*
 * A disposable feature that returns one movement in Result.Dto. The tests expect it to be the
 * newest.
 */
using System;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Movements
{
    public interface IGetMovementLastFeature : IDisposable
    {
        Result<MovementOutputDto> Execute();
    }
}
