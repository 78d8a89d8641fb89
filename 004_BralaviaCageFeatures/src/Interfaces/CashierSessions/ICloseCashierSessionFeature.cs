/*
 * A disposable feature that closes a cashier session by id for a closing user.
 */
using System;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.CashierSessions
{
    public interface ICloseCashierSessionFeature : IDisposable
    {
        Result Execute(long id, int closeUserId);
    }
}
