/*
 * Closes a cage session by id for a user. The tests expect an unknown id to throw.
 */
using System;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Sessions
{
    public interface ICloseSessionFeature : IDisposable
    {
        Result Execute(long id, int closeUserId);
    }
}
