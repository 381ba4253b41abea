/*
 * Enumerates the subtrees under a fixed list of start IDs, one after another, walking each with a
 * fresh PlatformReflectionChildrenIterator. One visited set is shared across all start IDs, so an
 * entity that lies under more than one of them comes out once, under the first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Common;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public class PlatformReflectionLastKnownChildrenIterator : IPlatformReflectionIterator
    {
        private readonly IIdentifier[] m_entities;
        private readonly IPlatformReflection m_platformReflection;

        public PlatformReflectionLastKnownChildrenIterator
        (
            IPlatformReflection reflection,
            IEnumerable<IIdentifier> entities
        )
        {
            // The start IDs are copied at construction, so later changes to the source sequence do
            // not affect enumeration.
            m_entities = entities.ToArray();
            m_platformReflection = reflection;
        }

        public IEnumerator<IPlatformEntity> GetEnumerator()
        {
            // A new set is created for each enumeration, so the same instance can be enumerated
            // more than once.
            var visited = new HashSet<IIdentifier>();
            foreach (var id in m_entities)
            {
                // A fresh iterator per start ID is needed, because each children iterator yields
                // its entities only once.
                var iter = new PlatformReflectionChildrenIterator(id, m_platformReflection);
                foreach (var it in iter)
                {
                    if (visited.Contains(it.ID))
                    {
                        // Meeting an entity already yielded under an earlier start ID skips that
                        // entity, so overlapping subtrees are yielded once.
                        continue;
                    }
                    visited.Add(it.ID);
                    // This looks up the start ID, not the yielded entity, so entities are yielded
                    // only while their start entity is still in the reflection.
                    var entity = m_platformReflection.GetEntity(id);
                    if (entity is not null)
                    {
                        yield return it;
                    }
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
