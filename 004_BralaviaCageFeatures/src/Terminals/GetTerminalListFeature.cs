/*
 * Lists all terminals by reading every terminal record through its unit of work and converting the
 * records into a Result through the injected output mapping. Dispose releases that unit of work.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using Bralavia.Cage.Features.Interfaces.Terminals;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Repositories;
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Repositories.Dto;

using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Terminals
{
    public class GetTerminalListFeature : IGetTerminalListFeature
    {
        private IEFUnitOfWork unitOfWork;

        private Logger logger = LogManager.GetCurrentClassLogger();

        IFeatureOutputMapping<IEnumerable<TerminalModelDto>, IEnumerable<TerminalOutputDto>> outputMapping;

        public GetTerminalListFeature(IEFUnitOfWork _unitOfWork, IFeatureOutputMapping<IEnumerable<TerminalModelDto>, IEnumerable<TerminalOutputDto>> _outputMapping)
        {
            unitOfWork = _unitOfWork;
            outputMapping = _outputMapping;
        }

        public Result<IEnumerable<TerminalOutputDto>> Execute()
        {
            logger.Info("Get terminals from database");
            // The repository's result is passed straight on with no filtering or paging here, and
            // exceptions reach the caller without being logged by this class.
            IEnumerable<TerminalModelDto> terminalModelList = unitOfWork.Terminals.GetAllTerminals();

            logger.Info("Execute mapping to Out Dto");
            return outputMapping.Execute(terminalModelList);
        }

        public void Dispose()
        {
            logger.Debug("Dispose unit of work - Get Terminal List");
            unitOfWork.Dispose();
        }
    }
}
