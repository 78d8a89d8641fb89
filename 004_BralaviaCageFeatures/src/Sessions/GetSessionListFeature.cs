/*
 * Returns every stored session as output DTOs. The session repository supplies the records, and
 * the injected output mapper converts them and wraps them in a Result. Nothing is caught, so
 * repository or mapping errors reach the caller.
 */
namespace Bralavia.Cage.Features.Sessions
{
    using Base;
    using Features.Interfaces.Dto.Sessions;
    using Features.Interfaces.Sessions;
    using System.Collections.Generic;
    using NLog;
    using Repositories;
    using Repositories.Dto;
    using Bralavia.Core.Entity;

    public class GetSessionListFeature : IGetSessionListFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IFeatureOutputMapping<IEnumerable<SessionModelDto>, IEnumerable<SessionOutputDto>> outputMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public GetSessionListFeature(IWGDBUnitOfWork _unitOfWork, IFeatureOutputMapping<IEnumerable<SessionModelDto>, IEnumerable<SessionOutputDto>> _outputMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.outputMapping = _outputMapping;
        }

        public Result<IEnumerable<SessionOutputDto>> Execute()
        {
            this.logger.Info("Get sessions from database");
            IEnumerable<SessionModelDto> sessionList = this.unitOfWork.Sessions.GetAllSessions();

            this.logger.Info("Execute mapping to Out Dto");
            // The mapper receives the sequence exactly as the repository returned it.
            return this.outputMapping.Execute(sessionList);
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Get session list");
            // This disposes the injected unit of work, so the feature cannot serve further Execute
            // calls.
            this.unitOfWork.Dispose();
        }
    }
}
