using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The entities the terminal works with, kept in memory and found by type and id.
    /// </summary>
    public class EntitiesStorage
    {
        private readonly List<IEntity> entities = new List<IEntity>();

        public void Add(IEntity entity)
        {
            lock (entities)
                entities.Add(entity);
        }

        /// <summary>
        /// Takes the place of the entity with the same id, if there is one.
        /// </summary>
        public void AddOrReplace(IEntity entity)
        {
            lock (entities)
            {
                entities.RemoveAll(stored => stored.Id == entity.Id);
                entities.Add(entity);
            }
        }

        public T Get<T>(Guid id) where T : class, IEntity
        {
            return TryGet<T>(id) ?? throw new KeyNotFoundException(typeof(T).Name + " " + id + " is not in the storage.");
        }

        public T TryGet<T>(Guid id) where T : class, IEntity
        {
            return GetAll<T>(entity => entity.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// The ones of the ids there are.
        /// </summary>
        public IReadOnlyList<T> TryGetByIds<T>(ICollection<Guid> ids) where T : class, IEntity
        {
            return GetAll<T>(entity => ids.Contains(entity.Id));
        }

        /// <summary>
        /// Null when no id is given, as for a setting that names nothing.
        /// </summary>
        public T TryGet<T>(Guid? id) where T : class, IEntity
        {
            return id.HasValue ? TryGet<T>(id.Value) : null;
        }

        /// <summary>
        /// Null when no id is given; throws when the id names no entity in the storage.
        /// </summary>
        public T Get<T>(Guid? id) where T : class, IEntity
        {
            return id.HasValue ? Get<T>(id.Value) : null;
        }

        public IReadOnlyList<T> GetAll<T>(Func<T, bool> predicate = null) where T : class
        {
            lock (entities)
                return entities.OfType<T>().Where(predicate ?? (_ => true)).ToList();
        }
    }
}
