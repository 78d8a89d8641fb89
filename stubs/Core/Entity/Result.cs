// Stand-in for Bralavia.Core.Entity.Result and Result<T> from the maker's Bralavia.Core library,
// which can't be had.
namespace Bralavia.Core.Entity
{
    public class Result
    {
    }

    public class Result<T> : Result
    {
        public T Dto { get; set; }
    }
}
