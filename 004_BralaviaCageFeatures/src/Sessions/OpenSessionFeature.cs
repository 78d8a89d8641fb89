/*
 * Opens a cage session from caller input and records a movement for it in one unit of work.
 * Execute builds the domain session from the input through the factory, opens it at the given
 * date, maps it to a new persistence DTO and adds it. It then creates a type 0 movement pointing
 * at that DTO's Id, maps it, adds it and commits both with Complete. Dispose releases the unit of
 * work the feature holds.
 */
using NLog;
using System;
using Bralavia.Cage.Features.Interfaces.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Cage.Domain.Sessions;
using Bralavia.Cage.Features.Interfaces.Dto.Movements;
using Bralavia.Cage.Domain.Movements;

using Bralavia.Core.DataAccess.Repositories;
using Bralavia.Core.Entity;
using Bralavia.Core.Message.Builders;

namespace Bralavia.Cage.Features.Sessions
{
    public class OpenSessionFeature : IOpenSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Session, SessionModelDto> inputSessionMapping;

        private IFeatureInputMapping<Movement, MovementModelDto> inputMovementMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public OpenSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Session, SessionModelDto> _inputSessionMapping, IFeatureInputMapping<Movement, MovementModelDto> _inputMovementMapping)
        {
            unitOfWork = _unitOfWork;
            domainFactory = _domainFactory;
            inputSessionMapping = _inputSessionMapping;
            inputMovementMapping = _inputMovementMapping;
        }

        public Result Execute(SessionInputDto session)
        {
            // The input is read before the try, so a null argument throws here without passing
            // through the error log below.
            logger.Info(string.Format("Open session. Name: {0}, Open Date: {1}", session.Name, session.OpeningDate));
            ResultBuilder resultBuilder = new ResultBuilder();
            try
            {
                logger.Info("Creating session domain");
                Session sessionModel = domainFactory.Create<Session>(session);
                sessionModel.OpenSession(session.OpeningDate);

                logger.Info("Mapping session domain to persistence Dto");
                // Null is passed as the destination because no stored record exists yet for this
                // session.
                SessionModelDto sessionModelDto = inputSessionMapping.Execute(sessionModel, null);

                logger.Info("Persisting the session");
                unitOfWork.Sessions.Add(sessionModelDto);

                logger.Info("Creating Movement Domain");
                Movement movementModel = domainFactory.Create<Movement>();
                // The Id is read only after Sessions.Add, so whatever key the add leaves on the
                // DTO is the one the movement links to.
                movementModel.CageSessionId = sessionModelDto.Id;
                movementModel.Type = 0;
                movementModel.AddMovement();

                logger.Info("Mapping movement domain to persistence Dto");
                MovementModelDto movementModelDto = inputMovementMapping.Execute(movementModel, null);

                logger.Info("Persisting the session");
                unitOfWork.Movements.Add(movementModelDto);

                logger.Info("Complete UnitOfWork");
                unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error opening session");
                // The error is logged and rethrown, so callers get the exception rather than a
                // failed Result.
                throw;
            }
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            logger.Debug("Dispose unit of work - Open Session");
            unitOfWork.Dispose();
        }
    }
}
