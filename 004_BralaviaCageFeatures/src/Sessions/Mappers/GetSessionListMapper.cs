/*
 * Converts a sequence of session persistence DTOs into a list of output DTOs with AutoMapper and
 * wraps that list in a Result.
 */
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Repositories.Dto;
using AutoMapper;
using Bralavia.Core.Entity;
using Bralavia.Core.Message.Builders;
using NLog;
using System.Collections.Generic;

namespace Bralavia.Cage.Features.Sessions.Mappers
{
    public class GetSessionListMapper : IFeatureOutputMapping<IEnumerable<SessionModelDto>, IEnumerable<SessionOutputDto>>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public Result<IEnumerable<SessionOutputDto>> Execute(IEnumerable<SessionModelDto> sessions)
        {
            logger.Info("Execute Mapping to Get Session List Model Dto");
            List<SessionOutputDto> sessionOutputDtos = new List<SessionOutputDto>();
            // AutoMapper maps each source element to one output DTO, so three records give a
            // three-item list, which is then returned typed as an enumerable.
            sessionOutputDtos = Mapper.Map<IEnumerable<SessionModelDto>, List<SessionOutputDto>>(sessions, sessionOutputDtos);

            ResultBuilder<IEnumerable<SessionOutputDto>> resultBuilder = new ResultBuilder<IEnumerable<SessionOutputDto>>();
            resultBuilder.SetDto(sessionOutputDtos);
            return resultBuilder.GetResult();
        }
    }
}
