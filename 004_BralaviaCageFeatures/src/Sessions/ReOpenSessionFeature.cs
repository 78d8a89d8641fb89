/*
 * Reopens a stored session. The session record is loaded by id, rebuilt as a Session domain object
 * through the factory, and reopened by the domain. The changes are mapped back onto the record and
 * committed as an update. Errors are logged and rethrown, and Dispose also disposes the injected
 * unit of work.
 */
namespace Bralavia.Cage.Features.Sessions
{
    using Features.Interfaces.Sessions;
    using Features.Repositories;
    using Base;
    using System;
    using NLog;
    using Repositories.Dto;
    using Bralavia.Cage.Domain.Sessions;
    using Core.Entity;
    using Bralavia.Core.Message.Builders;

    public class ReOpenSessionFeature : IReOpenSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Session, SessionModelDto> inputSessionMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public ReOpenSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Session, SessionModelDto> _inputSessionMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.domainFactory = _domainFactory;
            this.inputSessionMapping = _inputSessionMapping;
        }

        /// <summary>
        /// Loads the stored session, reopens it through the domain and saves it in one unit of work.
        /// </summary>
        public Result Execute(long id)
        {
            ResultBuilder resultBuilder = new ResultBuilder();

            try
            {
                this.logger.Info("Creating ReOpen Session Domain");
                // The same id drives both the lookup and the ReOpenSession call.
                var sessionModelDto = this.unitOfWork.Sessions.Get(id);
                // The factory maps the record through the repository-to-domain profile. If the
                // record is null, mapping is skipped and the Session keeps its defaults.
                Session session = this.domainFactory.Create<Session>(sessionModelDto);
                session.ReOpenSession(id);
                // Maps onto the loaded record, so Update writes the same row.
                sessionModelDto = this.inputSessionMapping.Execute(session, sessionModelDto);

                this.unitOfWork.Sessions.Update(sessionModelDto);
                // Complete runs only after Update succeeds, so a throw from the domain or mapping
                // step leaves nothing committed by this call.
                this.unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                this.logger.Error(ex, "Error reopening session");
                throw;
            }
            // The result carries no data; callers learn of failure only through the rethrown
            // exception.
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Reopen session list");
            // After this, the feature's unit of work is disposed, so it cannot run Execute again.
            this.unitOfWork.Dispose();
        }
    }
}
