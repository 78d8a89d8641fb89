/*
 * Registers maps from feature input DTOs to the Session and Movement domain types, which
 * DomainFactory uses to build domain objects from caller input.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Domain.Movements;
    using Domain.Sessions;
    using Features.Interfaces.Dto.Movements;
    using Features.Interfaces.Dto.Sessions;

    public class FeatureToDomainMapperProfile : Profile
    {
        public FeatureToDomainMapperProfile()
        {
            CreateMap<SessionInputDto, Session>();

            CreateMap<MovementInputDto, Movement>();
        }

    }
}
