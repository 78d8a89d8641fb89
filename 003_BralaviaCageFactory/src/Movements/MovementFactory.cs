/*
 * Hands out the movement list, add and last-movement features, each resolved as its concrete class
 * from the static container captured when the factory is built.
 */
using Unity;
using Bralavia.Cage.Factory.Base;
using Bralavia.Cage.Features.Interfaces.Movements;
using Bralavia.Cage.Features.Movements;

namespace Bralavia.Cage.Factory.Movements
{
    public class MovementFactory : IMovementFactory
    {
        IUnityContainer container;

        public MovementFactory()
        {
            container = Bootstrapper.Container;
        }

        public IGetMovementListFeature CreateListMovement()
        {
            // Resolving the concrete class rather than the interface means the interface mappings
            // in Bootstrapper are not consulted.
            return FactoryCommon.GetFeature<GetMovementListFeature>(container);
        }

        public IAddMovementFeature CreateAddMovement()
        {
            return FactoryCommon.GetFeature<AddMovementFeature>(container);
        }

        public IGetMovementLastFeature CreateLastMovement()
        {
            return FactoryCommon.GetFeature<GetMovementLastFeature>(container);
        }
    }
}
