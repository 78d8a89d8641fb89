/*
 * Declares the nullable 64-bit identifier shared by the cage domain entities.
 */
using System;

namespace Bralavia.Cage.Base.Common
{
    public interface IEntity
    {
        Nullable<Int64> Id { get; set; }        
    }
}
