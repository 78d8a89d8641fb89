/*
 * Returns all stored movements as output DTOs. The movement repository supplies the persistence
 * records, and the injected output mapper converts them and wraps them in a Result. No exception
 * is caught here. Dispose disposes the unit of work, so Execute afterwards would use a disposed
 * unit of work.
 */
namespace Bralavia.Cage.Features.Movements
{
    using Base;
    using Features.Interfaces.Dto.Movements;
    using Interfaces.Movements;
    using System.Collections.Generic;
    using NLog;
    using Repositories;
    using Repositories.Dto;
    using Bralavia.Core.Entity;

    public class GetMovementListFeature : IGetMovementListFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IFeatureOutputMapping<IEnumerable<MovementModelDto>, IEnumerable<MovementOutputDto>> outputMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public GetMovementListFeature(IWGDBUnitOfWork _unitOfWork, IFeatureOutputMapping<IEnumerable<MovementModelDto>, IEnumerable<MovementOutputDto>> _outputMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.outputMapping = _outputMapping;
        }

        public Result<IEnumerable<MovementOutputDto>> Execute()
        {
            this.logger.Info("Get Movement From Database");
            // The sequence goes to the mapper as returned; with GetMovementListMapper, it is
            // enumerated during mapping.
            IEnumerable<MovementModelDto> movementList = this.unitOfWork.Movements.GetAllMovements();

            this.logger.Debug("Execute Mapping to Out Dto");
            return this.outputMapping.Execute(movementList);
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Get movement cage session list ");
            this.unitOfWork.Dispose();
        }
    }
}
