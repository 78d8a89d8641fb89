/*
 * Maps a source into a destination DTO wrapped in a Result.
 */
using Bralavia.Core.Entity;

namespace Bralavia.Cage.Features.Base
{
    ///Mapping DTO
    public interface IFeatureOutputMapping<TSource, TDest>
    {
        Result<TDest> Execute(TSource source);
    }
}
