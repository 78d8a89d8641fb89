/*
 * Registers maps from stored records straight to feature output DTOs for sessions, terminals and
 * movements, with no domain step. GetMovementListMapper relies on the movement map here for each
 * element.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Features.Interfaces.Dto.Movements;
    using Features.Interfaces.Dto.Sessions;
    using Features.Interfaces.Dto.Terminals;
    using Features.Repositories.Dto;

    public class RepositoryToFeaturesMapperProfile : Profile
    {
        public RepositoryToFeaturesMapperProfile()
        {
            CreateMap<SessionModelDto, SessionOutputDto>();

            CreateMap<TerminalModelDto, TerminalOutputDto>();

            CreateMap<MovementModelDto, MovementOutputDto>();
        }
    }
}
