/*
 * Registers maps from stored records to domain objects, used when DomainFactory rebuilds a
 * Session, Movement or CashierSession from a loaded record.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Features.Repositories.Dto;
    using Domain.CashierSession;
    using Domain.Movements;
    using Domain.Sessions;

    public class RepositoryToDomainMapperProfile :  Profile
    {
        public RepositoryToDomainMapperProfile()
        {
            CreateMap<SessionModelDto, Session>();

            CreateMap<MovementModelDto, Movement>();

            CreateMap<CashierSessionModelDto, CashierSession>();
        }
    }
}
