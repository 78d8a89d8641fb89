/*
 * Opens a new session from caller input and records a movement for it in the same unit of work.
 * The input becomes a Session domain object through the factory, the domain opens it, and the
 * session is mapped to a new persistence record and added. A Movement tied to that session is then
 * built, mapped and added. One Complete call commits both, and errors are logged and rethrown.
 */
namespace Bralavia.Cage.Features.CashierSessions
{
    using Base;
    using Domain.Movements;
    using Domain.Sessions;
    using Features.Interfaces.Dto.Sessions;
    using Features.Repositories.Dto;
    using Interfaces.CashierSessions;
    using NLog;
    using Repositories;
    using System;
    using Bralavia.Core.Entity;
    using Bralavia.Core.Message.Builders;

    public class OpenCashierSessionFeature : IOpenCashierSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Session, SessionModelDto> inputSessionMapping;

        private IFeatureInputMapping<Movement, MovementModelDto> inputMovementMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public OpenCashierSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Session, SessionModelDto> _inputSessionMapping, IFeatureInputMapping<Movement, MovementModelDto> _inputMovementMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.domainFactory = _domainFactory;
            this.inputSessionMapping = _inputSessionMapping;
            this.inputMovementMapping = _inputMovementMapping;
        }

        public Result Execute(SessionInputDto session)
        {
            // This runs before the try block, so a null input throws here without reaching the
            // error log below.
            this.logger.Info(string.Format("Open session. Name: {0}, Open Date: {1}", session.Name, session.OpeningDate));
            ResultBuilder resultBuilder = new ResultBuilder();

            try
            {
                this.logger.Info("Creating session domain");
                Session sessionDomain = this.domainFactory.Create<Session>(session);
                sessionDomain.OpenSession(session.OpeningDate);

                this.logger.Info("Mapping session domain to persistence Dto");
                // Null is passed because no stored record exists yet to map onto.
                SessionModelDto cageSessionModelDto = this.inputSessionMapping.Execute(sessionDomain, null);

                this.logger.Info("Persisting the session");
                this.unitOfWork.Sessions.Add(cageSessionModelDto);

                this.logger.Info("Creating Movement Domain");
                Movement movementDomain = this.domainFactory.Create<Movement>();
                // The movement takes its session Id from the record just passed to Add, so it
                // depends on that record holding the Id at this point.
                movementDomain.CageSessionId = cageSessionModelDto.Id;
                movementDomain.Type = 0;
                // Type is set before AddMovement so the domain call sees it.
                movementDomain.AddMovement();

                this.logger.Info("Mapping movement domain to persistence Dto");
                MovementModelDto movementModelDto = this.inputMovementMapping.Execute(movementDomain, null);

                this.logger.Info("Persisting the session");
                this.unitOfWork.Movements.Add(movementModelDto);

                this.logger.Info("Complete UnitOfWork");
                // This single Complete covers both the session add and the movement add.
                this.unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so the caller sees the failure.
                this.logger.Error(ex, "Error opening session");
                throw;
            }

            // This is reached only when no exception was thrown, and the builder holds no data.
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Open Session");
            this.unitOfWork.Dispose();
        }
    }
}
