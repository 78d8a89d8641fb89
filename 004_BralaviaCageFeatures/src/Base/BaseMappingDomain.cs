/*
 * Abstract base generic over a source type and a domain type that must implement IEntity and have
 * a parameterless constructor; SetSource stores the source privately.
 */
using Bralavia.Cage.Base.Common;

namespace Bralavia.Cage.Features.Base
{
    using NLog;

    public abstract class BaseMappingDomain<TSource, TDomain>
    where TDomain : IEntity, new()
    {
        private TSource source;

        public void SetSource(TSource _source)
        {
            this.source = _source;
        }

        private Logger logger = LogManager.GetCurrentClassLogger();
    }
}
