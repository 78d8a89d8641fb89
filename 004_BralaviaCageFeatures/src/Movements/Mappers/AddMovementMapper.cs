/*
 * Maps a Movement domain object onto a MovementModelDto. It creates a new DTO when none is
 * supplied, so callers pass null for inserts or a loaded record to overwrite it.
 */
namespace Bralavia.Cage.Features.Movements.Mappers
{
    using AutoMapper;
    using Base;
    using Domain.Movements;
    using Features.Repositories.Dto;
    using NLog;

    public class AddMovementMapper : IFeatureInputMapping<Movement, MovementModelDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public MovementModelDto Execute(Movement movement, MovementModelDto movementModelDto)
        {
            this.logger.Info("Execute Mapping to Movement Model Dto");
            if (movementModelDto == null)
            {
                movementModelDto = new MovementModelDto();
            }

            // The existing or new instance is filled and returned by this call.
            movementModelDto = Mapper.Map(movement, movementModelDto);

            return movementModelDto;
        }
    }
}
