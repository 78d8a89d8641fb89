/*
 * Opens a cage session from a SessionInputDto. The tests expect this to add a Type 0 movement as
 * well.
 */
using System;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Sessions
{
    public interface IOpenSessionFeature : IDisposable
    {
        Result Execute(SessionInputDto session);
    }
}
