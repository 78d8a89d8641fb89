/*
 * Converts a session persistence DTO into an output DTO with AutoMapper and wraps it in a Result
 * through ResultBuilder.
 */
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Repositories.Dto;
using AutoMapper;
using Bralavia.Core.Entity;
using Bralavia.Core.Message.Builders;
using Bralavia.Cage.Domain.Sessions;
using NLog;
using Bralavia.Cage.Features.Repositories;

namespace Bralavia.Cage.Features.Sessions.Mappers
{
    public class GetLastSessionMapper : IFeatureOutputMapping<SessionModelDto, SessionOutputDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public Result<SessionOutputDto> Execute(SessionModelDto session)
        {
            logger.Info("Execute Mapping to Last Session Model Dto");
            SessionOutputDto sessionOutputDto = new SessionOutputDto();
            // A fresh output DTO is the destination, so nothing from earlier calls carries over;
            // AutoMapper needs a map configured for this type pair.
            sessionOutputDto = Mapper.Map<SessionModelDto, SessionOutputDto>(session, sessionOutputDto);
            ResultBuilder<SessionOutputDto> resultBuilder = new ResultBuilder<SessionOutputDto>();
            // Only the DTO is set on the builder, so the Result carries no added errors or
            // messages.
            resultBuilder.SetDto(sessionOutputDto);
            return resultBuilder.GetResult();
        }
    }
}
