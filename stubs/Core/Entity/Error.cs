// Stand-in for Bralavia.Core.Entity.Error from the maker's Bralavia.Core library, which can't be had.
namespace Bralavia.Core.Entity
{
    public class Error
    {
    }
}
