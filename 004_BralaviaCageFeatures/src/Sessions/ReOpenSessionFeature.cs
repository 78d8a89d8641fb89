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

        private Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The domain factory is accepted but not stored.
        /// </summary>
        public ReOpenSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory)
        {
            this.unitOfWork = _unitOfWork;
        }

        /// <summary>
        /// Commits the unit of work without loading or changing any session.
        /// </summary>
        public Result Execute(long id)
        {
            ResultBuilder resultBuilder = new ResultBuilder();

            try
            {
                new Session();
                this.unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                // The logged text is the one used when closing a session.
                this.logger.Error(ex, "Error closing session");
            }
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Reopen session list");
            this.unitOfWork.Dispose();
        }
    }
}
