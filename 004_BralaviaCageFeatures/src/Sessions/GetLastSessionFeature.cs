/*
 * Fetches the most recent session record from the unit of work and turns it into an output Result
 * through the injected output mapping; Dispose releases the unit of work.
 */
using NLog;
using Bralavia.Cage.Features.Interfaces.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Cage.Domain.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Cage.Domain.Movements;
using Bralavia.Core.Entity;

using Bralavia.Core.DataAccess.Repositories;

namespace Bralavia.Cage.Features.Sessions
{
    public class GetLastSessionFeature : IGetLastSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Converts the persistence record into the output DTO and wraps it in the Result returned
        /// by Execute.
        /// </summary>
        private IFeatureOutputMapping<SessionModelDto, SessionOutputDto> outputMapping;

        public GetLastSessionFeature(IWGDBUnitOfWork _unitOfWork, IFeatureOutputMapping<SessionModelDto, SessionOutputDto> _outputMapping)
        {
            unitOfWork = _unitOfWork;
            outputMapping = _outputMapping;
        }

        public Result<SessionOutputDto> Execute()
        {
            // There is no try/catch here, so repository or mapping exceptions propagate to the
            // caller without being logged by this class.
            SessionModelDto sessionDto = unitOfWork.Sessions.GetLastSession();
            return outputMapping.Execute(sessionDto);
        }

        public void Dispose()
        {
            logger.Debug("Dispose unit of work - Get Last Session");
            unitOfWork.Dispose();
        }
    }
}
