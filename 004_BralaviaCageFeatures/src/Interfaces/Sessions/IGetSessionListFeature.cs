/*
 * Returns the stored cage sessions as a sequence in Result.Dto. The host prints each item on its
 * own line.
 */
using System;
using System.Collections.Generic;
using Bralavia.Cage.Features.Interfaces.Dto.Sessions;
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Interfaces.Sessions
{
    public interface IGetSessionListFeature : IDisposable
    {
        Result<IEnumerable<SessionOutputDto>> Execute();
    }
}
