/*
 * Maps a CashierSession domain object onto a CashierSessionModelDto. It creates a new DTO when the
 * caller passes null, so it serves both new records and updates of loaded ones.
 */
namespace Bralavia.Cage.Features.Sessions.Mappers
{
    using AutoMapper;
    using Base;
    using Domain.CashierSession;
    using Features.Repositories.Dto;
    using NLog;

    public class OpenCashierSessionMapper : IFeatureInputMapping<CashierSession, CashierSessionModelDto>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public CashierSessionModelDto Execute(CashierSession session, CashierSessionModelDto sessionModelDto)
        {
            this.logger.Info("Execute Mapping to Open Session Model Dto");
            if (sessionModelDto == null)
            {
                sessionModelDto = new CashierSessionModelDto();
            }            

            // This uses the CashierSession to CashierSessionModelDto map registered in
            // DomainToRepositoryMapperProfile.
            sessionModelDto = Mapper.Map(session, sessionModelDto);

            return sessionModelDto;
        }
    }
}
