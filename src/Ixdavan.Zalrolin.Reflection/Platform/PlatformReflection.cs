/*
 * Holds a set of platform entities keyed by identifier, plus an index from each parent ID to its
 * child IDs. One lock guards both, and callers can also take that lock through Sync. Public
 * members only read; changes go through the nested MutablePlatformReflection, which shares the two
 * dictionaries of the instance it wraps and which the controller gets from Mutable(). Removal
 * walks the subtree under an ID with PlatformReflectionChildrenIterator and drops every entity
 * yielded. Clone keeps the ID, the time stamp and the same entity objects, and rebuilds the child
 * index from their parent IDs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ixdavan.Common;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.Platform;

public class PlatformReflection : IPlatformReflection
{
    /// <summary>
    /// The only store of entities, keyed by each entity's own ID.
    /// </summary>
    private readonly Dictionary<IIdentifier, IPlatformEntity> m_entities;
    /// <summary>
    /// Maps a parent ID to its child IDs. A parent ID can be a key here even when no entity with
    /// that ID is stored, because children are indexed whether or not their parent has been added.
    /// </summary>
    private readonly Dictionary<IIdentifier, List<IIdentifier>> m_children;
    private readonly object m_sync = new();
    /// <summary>
    /// A counter shared by every instance in the process. Interlocked keeps each Name distinct,
    /// even for reflections with the same ID and time stamp built on different threads.
    /// </summary>
    private static long s_uid = 0;

    public PlatformReflection(Guid id, DateTime timeStamp)
    {
        ID = id;
        TimeStamp = timeStamp;
        m_entities = new Dictionary<IIdentifier, IPlatformEntity>();
        m_children = new Dictionary<IIdentifier, List<IIdentifier>>();
        var uid = Interlocked.Add(ref s_uid, 1);
        // The third instance created gives "[PReflection, <first 8 chars of
        // ID>#<yyMMddHHmmss>#3]".
        Name = $"[PReflection, {ID.ToString().Substring(0, 8)}#{TimeStamp:yyMMddHHmmss}#{uid}]";
    }

    protected PlatformReflection(PlatformReflection reflection) : this(
        reflection.ID,
        reflection.TimeStamp
    )
    {
        // Entities is an array copied under the source's lock. Both reflections then hold the same
        // entity objects, so a change made to one entity shows in both.
        foreach (var entity in reflection.Entities)
        {
            m_entities.Add(entity.ID, entity);
            InternalAddAsChild(entity);
        }
    }

    public string Name { get; }
    public Guid ID { get; }
    public DateTime TimeStamp { get; set; }
    public object Sync => m_sync;

    public int Count
    {
        get
        {
            lock (m_sync)
            {
                return m_entities.Count;
            }
        }
    }

    public IPlatformEntity[] Entities
    {
        get
        {
            lock (m_sync)
            {
                return m_entities.Values.ToArray();
            }
        }
    }

    public IPlatformEntity GetEntity(IIdentifier id)
    {
        lock (m_sync)
        {
            if (id == null) return null;
            // A null ID returns null before any lookup, because Dictionary throws on a null key.
            return !m_entities.ContainsKey(id) ? null : m_entities[id];
        }
    }

    public T GetEntity<T>(IIdentifier id) where T : IPlatformEntity
    {
        var entity = GetEntity(id);
        // A missing ID gives default. A stored entity that is not a T throws InvalidCastException.
        return entity == null ? default : (T)entity;
    }


    public IPlatformEntity GetParent(IIdentifier id)
    {
        lock (m_sync)
        {
            // The nested GetEntity calls take m_sync again, which Monitor allows on the same
            // thread. A missing entity or a null parent ID gives null.
            return GetEntity(GetEntity(id)?.ParentID);
        }
    }

    public IIdentifier[] GetChildren(IIdentifier id)
    {
        lock (m_sync)
        {
            // An ID with no stored entity gets no children, even if the index still lists some
            // under it.
            if (GetEntity(id) is null || !m_children.ContainsKey(id))
            {
                return [];
            }

            // A copy is returned, so callers can iterate while the list underneath changes.
            return m_children[id].ToArray();
        }
    }

    /// <summary>
    /// The entities are copied under the lock and the loop runs over the copy, so a write from
    /// another thread during enumeration does not reach it.
    /// </summary>
    public IEnumerator<IPlatformEntity> GetEnumerator()
    {
        IEnumerable<IPlatformEntity> entities;
        lock (m_sync)
        {
            entities = m_entities.Values.ToArray();
        }

        foreach (var entity in entities)
            yield return entity;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public override string ToString()
    {
        return $"{Name}";
    }

    public object Clone()
    {
        return new PlatformReflection(this);
    }

    /// <summary>
    /// Each call creates a new wrapper. The wrapper holds nothing besides references to this
    /// instance and its dictionaries.
    /// </summary>
    internal MutablePlatformReflection Mutable() => new(this);

    private void InternalAddAsChild(IPlatformEntity newEntity)
    {
        // An entity with a null parent is a root and is not listed under any key.
        if (newEntity.ParentID == null) return;

        if (!m_children.ContainsKey(newEntity.ParentID))
        {
            m_children.Add(newEntity.ParentID, new List<IIdentifier>());
        }

        // Both callers either hold m_sync or run in the copy constructor before the instance is
        // shared.
        m_children[newEntity.ParentID].Add(newEntity.ID);
    }

    /// <summary>
    /// Writer over the owning reflection's own dictionaries. Each change takes the owner's lock, so
    /// the owner's reads and these writes never overlap.
    /// </summary>
    internal class MutablePlatformReflection
    {
        private readonly PlatformReflection m_reflection;
        private readonly Dictionary<IIdentifier, IPlatformEntity> m_entities;
        private readonly Dictionary<IIdentifier, List<IIdentifier>> m_children;

        internal MutablePlatformReflection(PlatformReflection reflection)
        {
            m_reflection = reflection;
            m_entities = m_reflection.m_entities;
            m_children = m_reflection.m_children;
        }

        internal IPlatformReflection Reflection => m_reflection;

        internal bool TryAddOrUpdate(IPlatformEntity newEntity, out string error)
        {
            error = "";
            lock (m_reflection.m_sync)
            {
                // Replaces any entity with the same ID. This method returns true in every path and
                // leaves error empty.
                m_entities[newEntity.ID] = newEntity;
                m_reflection.InternalAddAsChild(newEntity);
                return true;
            }
        }

        internal IPlatformEntity[] TryRemove(IPlatformEntity entity)
        {
            return TryRemove(entity.ID);
        }

        internal IPlatformEntity[] TryRemove(IIdentifier id)
        {
            lock (m_reflection.m_sync)
            {
                var entity = m_reflection.GetEntity(id);
                if (entity is null)
                    return [];
                // The iterator yields the entity itself first, then its descendants depth first.
                // The whole list is collected before anything is removed, so removal cannot cut
                // the walk short.
                var childrenOfEntity = new PlatformReflectionChildrenIterator(id, m_reflection);
                var entities = new List<IPlatformEntity>();
                foreach (var e in childrenOfEntity)
                {
                    entities.Add(e);
                }
                foreach (var e in entities)
                {
                    m_entities.Remove(e.ID);
                    // Unlinks each removed entity from its parent's list, so the parent of the
                    // subtree root stops listing it; a root has no parent to unlink from.
                    if (e.ParentID != null && m_children.ContainsKey(e.ParentID)) m_children[e.ParentID].Remove(e.ID);
                }
                // Returns the removed entities with the subtree root first, or an empty array when
                // the ID is unknown.
                return entities.ToArray();
            }
        }


        internal IPlatformEntity GetParent(IPlatformEntity entity) => m_reflection.GetEntity(entity.ParentID);

        internal bool IsEntityExists(IIdentifier id) => m_reflection.GetEntity(id) != null;

        internal bool IsEntityExists(IPlatformEntity entity) => IsEntityExists(entity.ID);
    }
}
