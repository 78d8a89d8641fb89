/*
 * Registers maps from domain objects to persistence DTOs, used by the input mappers before records
 * are added or updated.
 */
namespace Bralavia.Cage.Features.Mapping
{
    using AutoMapper;
    using Domain.CashierSession;
    using Domain.Movements;
    using Domain.Sessions;
    using Features.Repositories.Dto;
    using NLog;

    public class DomainToRepositoryMapperProfile : Profile
    {
        private Logger logger;

        public DomainToRepositoryMapperProfile()
        {
            this.logger = LogManager.GetCurrentClassLogger();
            this.logger.Debug("Domain to repository mapper configuration");

            // Opened and Status are exempt from source-member validation, so a configuration check
            // does not flag them when no destination member matches.
            CreateMap<Session, SessionModelDto>()
            .ForSourceMember(s => s.Opened, opt => opt.DoNotValidate())
            .ForSourceMember(s => s.Status, opt => opt.DoNotValidate());

            CreateMap<CashierSession, CashierSessionModelDto>();
        }

    }
}
