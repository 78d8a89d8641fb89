/*
 * Maps a source onto a destination object of class type and returns the result.
 */
namespace Bralavia.Cage.Features.Base
{
    public interface IFeatureInputMapping<TSource, TDest>
        where TDest : class
    {
        TDest Execute(TSource source, TDest dest);
    }
}
