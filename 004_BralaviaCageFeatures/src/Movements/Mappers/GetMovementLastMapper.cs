/*
 * Converts one stored movement into the caller-facing MovementOutputDto using AutoMapper's static
 * Mapper. It then wraps the record with ResultBuilder, so the caller reads it back as Result.Dto.
 */
namespace Bralavia.Cage.Features.Movements.Mappers
{
    using AutoMapper;
    using Base;
    using Features.Interfaces.Dto.Movements;
    using NLog;
    using Repositories.Dto;
    using Bralavia.Core.Entity;
    using Bralavia.Core.Message.Builders;

    /// <summary>
    /// Turns one stored movement into an output record wrapped in a Result.
    /// </summary>
    public class GetMovementLastMapper : IFeatureOutputMapping<MovementModelDto, MovementOutputDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public Result<MovementOutputDto> Execute(MovementModelDto movement)
        {
            this.logger.Info("Execute Mapping to Last Movement Feature Dto");
            MovementOutputDto movementOutputDto = new MovementOutputDto();
            // The static Mapper must already have a MovementModelDto-to-MovementOutputDto map
            // registered. Id, CageSessionId, Type and MovementDate have the same names on both
            // types, so they carry across.
            movementOutputDto = Mapper.Map(movement, movementOutputDto);

            ResultBuilder<MovementOutputDto> resultBuilder = new ResultBuilder<MovementOutputDto>();
            resultBuilder.SetDto(movementOutputDto);
            return resultBuilder.GetResult();
        }
    }
}
