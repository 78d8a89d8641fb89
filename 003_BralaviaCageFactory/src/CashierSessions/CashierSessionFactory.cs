/*
 * Hands out the cashier-session open and close features, resolving each concrete feature class
 * from the static container captured at construction.
 */
using Unity;
using Bralavia.Cage.Factory.Base;
using Bralavia.Cage.Features.CashierSessions;
using Bralavia.Cage.Features.Interfaces.CashierSessions;

namespace Bralavia.Cage.Factory.CashierSessions
{
    public class CashierSessionFactory : ICashierSessionFactory
    {
        IUnityContainer container;

        /// <summary>
        /// Bootstrapper.Initialize must run first; a factory built earlier keeps a null container
        /// even after initialization.
        /// </summary>
        public CashierSessionFactory()
        {
            container = Bootstrapper.Container;
        }

        public IOpenCashierSessionFeature CreateOpenCashierSession()
        {
            return FactoryCommon.GetFeature<OpenCashierSessionFeature>(container);
        }

        public ICloseCashierSessionFeature CreateCloseCashierSession()
        {
            return FactoryCommon.GetFeature<CloseCashierSessionFeature>(container);
        }
    }
}
