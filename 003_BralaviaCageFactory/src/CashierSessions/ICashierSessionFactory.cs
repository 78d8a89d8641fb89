using Bralavia.Cage.Features.Interfaces.CashierSessions;

namespace Bralavia.Cage.Factory.CashierSessions
{
    /// <summary>
    /// Creates the feature that opens a cashier session.
    /// </summary>
    public interface ICashierSessionFactory
    {
        IOpenCashierSessionFeature CreateOpenCashierSession();
    }
}
