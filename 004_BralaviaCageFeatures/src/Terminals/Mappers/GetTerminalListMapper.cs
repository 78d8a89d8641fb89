/*
 * Converts a sequence of terminal persistence DTOs into a list of terminal output DTOs with
 * AutoMapper and returns it wrapped in a Result.
 */
using Bralavia.Cage.Features.Base;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Cage.Features.Repositories.Dto;
using AutoMapper;
using Bralavia.Core.Entity;
using Bralavia.Core.Message.Builders;
using NLog;
using System.Collections.Generic;

namespace Bralavia.Cage.Features.Terminals.Mappers
{
    public class GetTerminalListMapper : IFeatureOutputMapping<IEnumerable<TerminalModelDto>, IEnumerable<TerminalOutputDto>>
    {
        private Logger logger = LogManager.GetCurrentClassLogger();

        public Result<IEnumerable<TerminalOutputDto>> Execute(IEnumerable<TerminalModelDto> terminal)
        {
            logger.Info("Execute Mapping to Get Terminal List Model Dto");
            List<TerminalOutputDto> terminalOutputDtos = new List<TerminalOutputDto>();
            // A new empty list is the destination and AutoMapper fills it with one output DTO per
            // record, so five terminals give five items.
            terminalOutputDtos = Mapper.Map<IEnumerable<TerminalModelDto>, List<TerminalOutputDto>>(terminal, terminalOutputDtos);

            ResultBuilder<IEnumerable<TerminalOutputDto>> resultBuilder = new ResultBuilder<IEnumerable<TerminalOutputDto>>();
            // The concrete list is stored as an enumerable payload, and no errors are set on the
            // builder.
            resultBuilder.SetDto(terminalOutputDtos);
            return resultBuilder.GetResult();
        }
    }
}
