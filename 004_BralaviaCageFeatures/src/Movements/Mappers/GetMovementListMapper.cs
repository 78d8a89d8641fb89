/*
 * Converts stored movement records into movement output DTOs with AutoMapper and wraps the list in
 * a Result through ResultBuilder.
 */
namespace Bralavia.Cage.Features.Movements.Mappers
{
    using AutoMapper;
    using Base;
    using Features.Interfaces.Dto.Movements;
    using System.Collections.Generic;
    using NLog;
    using Repositories.Dto;
    using Bralavia.Core.Entity;
    using Bralavia.Core.Message.Builders;

    public class GetMovementListMapper : IFeatureOutputMapping<IEnumerable<MovementModelDto>, IEnumerable<MovementOutputDto>>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public Result<IEnumerable<MovementOutputDto>> Execute(IEnumerable<MovementModelDto> movements)
        {
            this.logger.Info("Execute Mapping to Movement Feature Dto");
            List<MovementOutputDto> movementFeatureDtoList = new List<MovementOutputDto>();
            // Mapping into a concrete list uses the per-element MovementModelDto to
            // MovementOutputDto map from RepositoryToFeaturesMapperProfile. An empty input yields
            // an empty list.
            movementFeatureDtoList = Mapper.Map(movements, movementFeatureDtoList);

            ResultBuilder<IEnumerable<MovementOutputDto>> resultBuilder = new ResultBuilder<IEnumerable<MovementOutputDto>>();
            this.logger.Debug("Set Movement Dto to Result Builder");
            // The concrete list is stored as the Result's payload.
            resultBuilder.SetDto(movementFeatureDtoList);

            return resultBuilder.GetResult();
        }
    }
}
