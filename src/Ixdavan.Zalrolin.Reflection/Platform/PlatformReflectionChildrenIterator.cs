/*
 * Enumerates an entity and all of its descendants depth first, starting with the entity itself, by
 * following the reflection's child index recursively. Every yielded ID goes into a visited set,
 * and meeting an ID a second time ends the whole enumeration, which stops a cycle in the parent
 * links from recursing forever.
 */
using System.Collections;
using System.Collections.Generic;
using Ixdavan.Common;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.Platform;

public class PlatformReflectionChildrenIterator
(
    IIdentifier begin,
    IPlatformReflection reflection
)
    : IPlatformReflectionIterator
{
    private readonly IPlatformReflection m_reflection = reflection;

    public IEnumerator<IPlatformEntity> GetEnumerator()
    {
        var beginEntity = m_reflection.GetEntity(m_begin);
        foreach (var entity in IterateChildren(beginEntity))
        {
            // The visited set belongs to the instance, not to one enumeration. A second
            // enumeration of the same instance meets the start ID as already visited and yields
            // nothing.
            if (Visited(entity.ID))
            {
                break;
            }
            yield return entity;
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
    
    private IEnumerable<IPlatformEntity> IterateChildren(IPlatformEntity parentEntity)
    {
        // A missing start entity, or a child ID with no stored entity, yields nothing for that
        // branch.
        if (parentEntity is not null)
        {
            yield return parentEntity;
            // GetChildren returns a copy, so the walk is unaffected if the child list changes
            // while it is suspended at a yield.
            var children = m_reflection.GetChildren(parentEntity.ID);
            foreach (var id in children)
            {
                var current = m_reflection.GetEntity(id);
                foreach (var entity in IterateChildren(current))
                    yield return entity;
            }
        }
    }

    private readonly HashSet<IIdentifier> m_visited = new();
    private readonly IIdentifier m_begin = begin;

    private bool Visited(IIdentifier id)
    {
        if (m_visited.Contains(id))
            return true;
        m_visited.Add(id);
        return false;
    }
}
