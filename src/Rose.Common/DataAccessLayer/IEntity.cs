/*
 * Key and creation time that DomainEntity reads from the entity it wraps.
 */
using System;

namespace Rose.Common.DataAccessLayer
{
    public interface IEntity
    {
        int ID { get; }
        DateTime CreationDate { get; }
    }
}
