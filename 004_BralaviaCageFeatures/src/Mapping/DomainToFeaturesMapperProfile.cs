/*
 * Registers maps from the Session and Movement domain types to their feature output DTOs, using
 * AutoMapper's default matching of members by name.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Features.Interfaces.Dto.Movements;
    using Features.Interfaces.Dto.Sessions;
    using Domain.Movements;
    using Domain.Sessions;

    public class DomainToFeaturesMapperProfile : Profile
    {
        public DomainToFeaturesMapperProfile()
        {
            CreateMap<Session, SessionOutputDto>();

            CreateMap<Movement, MovementOutputDto>();
        }
    }
}
