/*
 * Closes a stored cashier session. Execute loads the record through the unit of work, builds a
 * CashierSession domain object from it with the factory, and lets the domain close it. It then
 * maps the changes back onto the loaded record and commits the update. Dispose also disposes the
 * injected unit of work.
 */
namespace Bralavia.Cage.Features.CashierSessions
{
    using Base;
    using Features.Repositories.Dto;
    using Interfaces.CashierSessions;
    using NLog;
    using Repositories;
    using System;
    using Bralavia.Core.Entity;
    using Bralavia.Core.Message.Builders;

    public class CloseCashierSessionFeature : ICloseCashierSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Domain.CashierSession.CashierSession, CashierSessionModelDto> inputSessionMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public CloseCashierSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Domain.CashierSession.CashierSession, CashierSessionModelDto> _inputSessionMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.inputSessionMapping = _inputSessionMapping;
            this.domainFactory = _domainFactory;
        }

        public Result Execute(long id, int closeUserId)
        {
            ResultBuilder resultBuilder = new ResultBuilder();

            try
            {
                this.logger.Info("Creating Close Session Domain");

                var sessionModelDto = this.unitOfWork.CashierSessions.Get(id);

                // A null record skips mapping in the factory, so the domain object keeps its
                // defaults.
                Domain.CashierSession.CashierSession session = this.domainFactory.Create<Domain.CashierSession.CashierSession>(sessionModelDto);

                session.CloseSession(id, closeUserId);

                // Mapping onto the loaded record keeps its identity, so Update changes the
                // existing row.
                sessionModelDto = this.inputSessionMapping.Execute(session, sessionModelDto);

                this.unitOfWork.CashierSessions.Update(sessionModelDto);
                // Complete is reached only if loading, closing, mapping and Update all succeed;
                // any throw before it skips the commit.
                this.unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and passed on, so the caller sees the failure.
                this.logger.Error(ex, "Error closing session");
                throw;
            }
            // The result carries no data, and failures reach the caller as exceptions rather than
            // through it.
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Close Session");
            this.unitOfWork.Dispose();
        }
    }
}
