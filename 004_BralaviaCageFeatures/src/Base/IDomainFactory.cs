/*
 * Factories that build domain objects, optionally seeded from a source object.
 */
namespace Bralavia.Cage.Features.Base
{
    public interface IDomainFactory
    {
        T Create<T>(object source = null);
    }

    public interface IDomainFactory<T>
    {
        T Create(object source = null);
    }
}
