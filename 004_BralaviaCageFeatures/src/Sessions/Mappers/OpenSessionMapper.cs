/*
 * Maps a domain session onto a session persistence DTO with AutoMapper, creating the DTO when none
 * is given.
 */
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Repositories.Dto;
using AutoMapper;
using NLog;
using Bralavia.Cage.Domain.Sessions;

namespace Bralavia.Cage.Features.Sessions.Mappers
{
    public class OpenSessionMapper : IFeatureInputMapping<Session, SessionModelDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public SessionModelDto Execute(Session session, SessionModelDto sessionModelDto)
        {
            logger.Info("Execute Mapping to Open Session Model Dto");

            // OpenSessionFeature passes null for a new session, so this branch supplies the
            // destination that the map writes into.
            if (sessionModelDto == null)
            {
                sessionModelDto = new SessionModelDto();
            }

            sessionModelDto = Mapper.Map<Session, SessionModelDto>(session, sessionModelDto);

            return sessionModelDto;
        }
    }
}
