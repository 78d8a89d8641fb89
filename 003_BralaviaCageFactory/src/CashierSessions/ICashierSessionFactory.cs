using Bralavia.Cage.Features.Interfaces.CashierSessions;

namespace Bralavia.Cage.Factory.CashierSessions
{
    /// <summary>
    /// Creates the features that open and close a cashier session.
    /// </summary>
    public interface ICashierSessionFactory
    {
        IOpenCashierSessionFeature CreateOpenCashierSession();

        ICloseCashierSessionFeature CreateCloseCashierSession();
    }
}
