/*
 * Adds a movement from caller input. The input becomes a Movement domain object through the
 * factory, and the domain's AddMovement runs. The object is then mapped to a new persistence
 * record, added and committed with Complete. Errors are logged and rethrown, and Dispose disposes
 * the injected unit of work.
 */
using Bralavia.Cage.Features.Repositories.Dto;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Domain.Movements;

namespace Bralavia.Cage.Features.Movements
{
    using Features.Interfaces.Dto.Movements;
    using Interfaces.Movements;
    using NLog;
    using Repositories;
    using System;
    using Bralavia.Core.Entity;
    using Bralavia.Core.Message.Builders;

    public class AddMovementFeature : IAddMovementFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IDomainFactory domainFactory;

        private IFeatureInputMapping<Movement, MovementModelDto> inputMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public AddMovementFeature(IWGDBUnitOfWork _unitOfWork, IDomainFactory _domainFactory, IFeatureInputMapping<Movement, MovementModelDto> _inputMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.domainFactory = _domainFactory;
            this.inputMapping = _inputMapping;
        }

        public Result Execute(MovementInputDto movement)
        {
            // This reads the input before the try block, so a null input throws here without the
            // error log.
            this.logger.Info(string.Format("Add Movement Cage session. Cage Session Id: {0}, Movement Date: {1}", movement.CageSessionId, movement.MovementDate));
            ResultBuilder resultBuilder = new ResultBuilder();

            try
            {
                this.logger.Info("Creating Movement Domain");
                // The factory maps the input through the feature-to-domain profile registered in
                // CageMapperConfiguration.
                Movement domainMovement = this.domainFactory.Create<Movement>(movement);
                domainMovement.AddMovement();

                this.logger.Debug("Execute Mapping To Input Dto");
                // Null is passed because no existing record is mapped onto; the result is a record
                // for insertion.
                MovementModelDto movementModelDto = this.inputMapping.Execute(domainMovement, null);
                this.unitOfWork.Movements.Add(movementModelDto);
                // Complete follows Add, so a throw from the domain or mapping skips both.
                this.unitOfWork.Complete();
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so the caller sees the failure.
                this.logger.Error(ex, "Error add movement caga session");
                throw;
            }           

            return resultBuilder.GetResult();
        }

        public void Dispose()
        {
            this.unitOfWork.Dispose();
        }
    }
}
