/*
 * Returns the stored terminals as a sequence in Result.Dto. The feature tests expect them in
 * insertion order.
 */
using System;
using System.Collections.Generic;
using Bralavia.Cage.Features.Interfaces.Dto.Terminals;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Terminals
{
    public interface IGetTerminalListFeature : IDisposable
    {
        Result<IEnumerable<TerminalOutputDto>> Execute();
    }
}
