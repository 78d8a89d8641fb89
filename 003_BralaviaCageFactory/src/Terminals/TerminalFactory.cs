/*
 * Supplies the terminal list feature, resolved as its concrete class from the static container.
 */
using Unity;
using Bralavia.Cage.Factory.Base;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Interfaces.Terminals;
using Bralavia.Cage.Features.Terminals;

namespace Bralavia.Cage.Factory.Terminals
{
    public class TerminalFactory : ITerminalFactory
    {
        IUnityContainer container;

        public TerminalFactory()
        {
            // Captured once here, so Bootstrapper.Initialize must run before this constructor.
            container = Bootstrapper.Container;
        }

        public IGetTerminalListFeature CreateTerminalList()
        {
            return FactoryCommon.GetFeature<GetTerminalListFeature>(container);
        }
    }
}
