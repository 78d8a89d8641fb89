/*
 * Reopens a session by id. The tests expect its close user and closing date to be cleared.
 */
using System;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Sessions
{
    public interface IReOpenSessionFeature : IDisposable
    {
        Result Execute(long id);
    }
}
