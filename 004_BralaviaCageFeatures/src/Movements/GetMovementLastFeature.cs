/*
 * Reads the last movement from the movement repository and returns it through the injected output
 * mapper, which converts it and wraps it in a Result. Nothing is caught here, so repository errors
 * reach the caller directly.
 */
namespace Bralavia.Cage.Features.Movements
{
    using Base;
    using Features.Interfaces.Dto.Movements;
    using Interfaces.Movements;
    using NLog;
    using Repositories;
    using Repositories.Dto;
    using Bralavia.Core.Entity;

    public class GetMovementLastFeature : IGetMovementLastFeature
    {
        private IWGDBUnitOfWork unitOfWork;

        private IFeatureOutputMapping<MovementModelDto, MovementOutputDto> outputMapping;

        private Logger logger = LogManager.GetCurrentClassLogger();

        public GetMovementLastFeature(IWGDBUnitOfWork _unitOfWork, IFeatureOutputMapping<MovementModelDto, MovementOutputDto> _outputMapping)
        {
            this.unitOfWork = _unitOfWork;
            this.outputMapping = _outputMapping;
        }

        public Result<MovementOutputDto> Execute()
        {
            // Whatever GetLastMovement returns, including null, goes to the mapper unchanged.
            MovementModelDto movement = this.unitOfWork.Movements.GetLastMovement();

            return this.outputMapping.Execute(movement);
        }

        public void Dispose()
        {
            this.logger.Debug("Dispose unit of work - Get movement cage session list ");
            this.unitOfWork.Dispose();
        }
    }
}
