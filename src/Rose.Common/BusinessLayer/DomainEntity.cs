/*
 * Wraps a data-layer entity together with its context so that derived types can save it. Save
 * calls the overridable Commit, which collects errors into a list and attaches the entity if it is
 * detached. The database is written only when that list stays empty. AddToEntityCollection commits
 * child wrappers and adds their entities to a parent's collection.
 */
using Rose.Common.BusinessLayer.Exceptions;
using Rose.Common.DataAccessLayer;
using System;
using System.Collections.Generic;
using System.Data.Entity;

namespace Rose.Common.BusinessLayer
{
    public abstract class DomainEntity<TContext, TEntity> where TContext : DbContext where TEntity : class, IEntity
    {
        protected DomainEntity(TContext context, IEntity entity, string entityPropName = null)
        {
            Context = context;
            // When a property name is given, the wrapped entity is read from that property of the
            // passed object by reflection; a name that does not exist leaves GetProperty null and
            // throws.
            Entity = (TEntity)(entityPropName == null ? entity : entity.GetType().GetProperty(entityPropName).GetValue(entity));
        }

        public TContext Context { get; private set; }
        public TEntity Entity { get; private set; }
        public int ID { get { return Entity.ID; } }
        public DateTime CreationDate { get { return Entity.CreationDate; } }

        public List<ServerError> Save()
        {
            var errors = new List<ServerError>();
            Commit(ref errors);
            if (errors.Count == 0)
                Context.SaveChanges();
            return errors;
        }

        protected internal virtual void Commit(ref List<ServerError> errors)
        {
            // Only detached entities are added, so an entity that was loaded or added before is
            // not added twice.
            if (Context.Entry(Entity).State == EntityState.Detached)
                Context.Set<TEntity>().Add(Entity);
        }

        protected void AddToEntityCollection<T>(ICollection<T> collection, List<DomainEntity<TContext, T>> items, ref List<ServerError> errors) where T : class, IEntity
        {
            foreach (var item in items)
            {
                item.Commit(ref errors);
                // The Contains check stops a second Save from adding the same child entity to the
                // collection again.
                if (!collection.Contains(item.Entity))
                    collection.Add(item.Entity);
            }
        }
    }
}
