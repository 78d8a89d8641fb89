// Stand-in for Bralavia.Core.Message.Builders.ResultBuilder and ResultBuilder<T> from the maker's
// Bralavia.Core library, which can't be had.
using Bralavia.Core.Entity;

namespace Bralavia.Core.Message.Builders
{
    public class ResultBuilder
    {
        public Result GetResult()
        {
            return new Result();
        }
    }

    public class ResultBuilder<T>
    {
        private T dto;

        public void SetDto(T _dto)
        {
            this.dto = _dto;
        }

        public Result<T> GetResult()
        {
            return new Result<T> { Dto = this.dto };
        }
    }
}
