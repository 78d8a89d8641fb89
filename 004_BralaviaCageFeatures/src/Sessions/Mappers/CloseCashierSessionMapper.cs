/*
 * Maps a CashierSession domain object onto the supplied CashierSessionModelDto. Unlike the open
 * mapper, it never creates a DTO itself, so callers pass the loaded record.
 */
namespace Bralavia.Cage.Features.Sessions.Mappers
{
    using AutoMapper;
    using Base;
    using Domain.CashierSession;
    using Features.Repositories.Dto;
    using NLog;

    public class CloseCashierSessionMapper : IFeatureInputMapping<CashierSession, CashierSessionModelDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public CashierSessionModelDto Execute(CashierSession session, CashierSessionModelDto dto)
        {
            this.logger.Info("Execute Mapping to Close Session Model Dto");
            dto = Mapper.Map(session, dto);

            return dto;
        }
    }
}
