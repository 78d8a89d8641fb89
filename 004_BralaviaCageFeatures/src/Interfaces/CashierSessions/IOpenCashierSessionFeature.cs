/*
 * Opens a session from a SessionInputDto. The tests expect this to add a new cage session and one
 * movement of Type 0.
 */
using System;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.CashierSessions
{
    public interface IOpenCashierSessionFeature : IDisposable
    {
        Result Execute(SessionInputDto session);
    }
}
