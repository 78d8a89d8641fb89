/*
 * Creates any type through its parameterless constructor and, when a source is given, fills it
 * from that source with AutoMapper's static Mapper.
 */
namespace Bralavia.Cage.Features.Base
{
    using AutoMapper;
    using System;

    public class DomainFactory : IDomainFactory
    {
        public T Create<T>(dynamic source = null)
        {
            T result = Activator.CreateInstance<T>();
            if(source != null)
            {
                result = Mapper.Map(source, result);
            }

            return result;
        }
    }
}
