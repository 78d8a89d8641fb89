/*
 * Hands out the five session features: open, close, reopen, list and last. Each method resolves
 * the concrete feature class from the static container captured at construction, so
 * Bootstrapper.Initialize must have run before the factory is created.
 */
using Unity;
using Bralavia.Cage.Factory.Base;
using Bralavia.Cage.Features.Interfaces.Sessions;
using Bralavia.Cage.Features.Sessions;

namespace Bralavia.Cage.Factory.Sessions
{
    public class SessionFactory : ISessionFactory
    {
        IUnityContainer container;

        public SessionFactory()
        {
            container = Bootstrapper.Container;
        }

        public IOpenSessionFeature CreateOpenSession()
        {
            return FactoryCommon.GetFeature<OpenSessionFeature>(container);
        }

        public ICloseSessionFeature CreateCloseSession()
        {
            // Resolving the concrete class picks up the injection constructor registered for it,
            // which supplies the named close-session mapper instead of the default open-session
            // one.
            return FactoryCommon.GetFeature<CloseSessionFeature>(container);
        }

        public IReOpenSessionFeature CreateReOpenSession()
        {
            return FactoryCommon.GetFeature<ReOpenSessionFeature>(container);
        }

        public IGetSessionListFeature CreateListSession()
        {
            return FactoryCommon.GetFeature<GetSessionListFeature>(container);
        }

        public IGetLastSessionFeature CreateLastSession()
        {
            return FactoryCommon.GetFeature<GetLastSessionFeature>(container);
        }
    }
}
