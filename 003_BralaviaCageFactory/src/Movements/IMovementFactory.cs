using Bralavia.Cage.Features.Interfaces.Movements;

namespace Bralavia.Cage.Factory.Movements
{
    // interface to factory class responsible for create movement feature
    public interface IMovementFactory
    {
        // create list movement feature
        IGetMovementListFeature CreateListMovement();

        // create add movement feature
        IAddMovementFeature CreateAddMovement();

        /// <summary>
        /// Creates the feature that returns the last movement.
        /// </summary>
        IGetMovementLastFeature CreateLastMovement();
    }
}
