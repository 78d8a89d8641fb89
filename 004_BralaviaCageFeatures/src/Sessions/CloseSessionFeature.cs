/*
 * Closes a cage session and records a movement for it in one unit of work. Execute loads the
 * stored session record, rebuilds the domain session from it and lets the domain close it. It maps
 * the result back onto that same record and updates it. It then adds a type 0 movement tied to the
 * session id and commits both changes with Complete. Dispose releases the unit of work the feature
 * holds.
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
    public class CloseSessionFeature : ICloseSessionFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Session, SessionModelDto> inputSessionMapping;

        private IFeatureInputMapping<Movement, MovementModelDto> inputMovementMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public CloseSessionFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Session, SessionModelDto> _inputSessionMapping, IFeatureInputMapping<Movement, MovementModelDto> _inputMovementMapping)
        {
            unitOfWork = _unitOfWork;
            inputSessionMapping = _inputSessionMapping;
            domainFactory = _domainFactory;
            inputMovementMapping = _inputMovementMapping;
        }

        public Result Execute(long id, int closeUserId)
        {
            ResultBuilder resultBuilder = new ResultBuilder();
            try
            {
                logger.Info("Creating Close Session Domain");

                var originalSession = unitOfWork.Sessions.Get(id);
                // CloseUserId is set on the loaded record before the record is handed to the
                // factory as its source.
                originalSession.CloseUserId = closeUserId;
                Session session = domainFactory.Create<Session>(originalSession);
                session.CloseSession(id, closeUserId);
                // The loaded record is the mapping destination, so the domain's closed state is
                // written onto it rather than onto a new DTO.
                SessionModelDto sessionModelDto = inputSessionMapping.Execute(session, originalSession);

                unitOfWork.Sessions.Update(sessionModelDto);

                logger.Info("Creating Movement Domain");
                Movement movementModel = domainFactory.Create<Movement>();
                movementModel.CageSessionId = id;
                movementModel.Type = 0;
                movementModel.AddMovement();

                logger.Info("Mapping movement domain to persistence Dto");
                MovementModelDto movementModelDto = inputMovementMapping.Execute(movementModel, null);

                logger.Info("Persisting the session");
                unitOfWork.Movements.Add(movementModelDto);
                // Complete is reached only if every step above succeeded; any earlier exception
                // skips it.
                unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error closing session");
                // The error is logged and rethrown, so callers see the exception instead of a
                // failed Result.
                throw;
            }
            // The builder is never given data or errors here, so success returns its default
            // Result.
            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            logger.Debug("Dispose unit of work - Close Session");
            unitOfWork.Dispose();
        }
    }
}
