/*
 * Writes a domain session onto an existing session persistence DTO with AutoMapper's static Mapper
 * and returns the mapped DTO.
 */
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Repositories.Dto;
using AutoMapper;
using NLog;
using Bralavia.Cage.Domain.Sessions;

namespace Bralavia.Cage.Features.Sessions.Mappers
{
    public class CloseSessionMapper : IFeatureInputMapping<Session, SessionModelDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public SessionModelDto Execute(Session session, SessionModelDto dto)
        {
            logger.Info("Execute Mapping to Close Session Model Dto");
            // The caller's DTO is the destination, so any of its fields not covered by the map
            // keep their values.
            dto = Mapper.Map<Session, SessionModelDto>(session, dto);
            return dto;
        }
    }
}
