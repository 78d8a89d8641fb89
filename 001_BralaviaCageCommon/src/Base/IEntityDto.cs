/*
 * Requires implementers to expose a settable long Id and string Name.
 */
namespace Bralavia.Cage.Common.Base
{
    public interface IEntityDto
    {
        long Id { get; set; }
        string Name { get; set; }
    }
}
