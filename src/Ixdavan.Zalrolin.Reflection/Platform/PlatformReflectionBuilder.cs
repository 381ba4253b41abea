/*
 * Builds a new PlatformReflection from a tree enumerator. The converter turns each enumerated node
 * into an entity, and the entity is added through a PlatformReflectionController. Once every node
 * is in, the controller re-associates the entities with their dependents. A conversion exception
 * or a failed add stops the build, sets the out reflection to null and returns the error.
 */
using System;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.Platform.Jobs;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public class PlatformReflectionBuilder<T> : IPlatformReflectionBuilder<T>
    {
        private readonly IReflectionEnumerator<T> m_treeEnumerator;
        private readonly IPlatformEntityConverter<T> m_entityConverter;
        private readonly Guid m_guid;

        public PlatformReflectionBuilder(IReflectionEnumerator<T> treeEnumerator,
            IPlatformEntityConverter<T> entityConverter,
            Guid reflectionGuid)
        {
            m_treeEnumerator = treeEnumerator;
            m_entityConverter = entityConverter;
            m_guid = reflectionGuid;
        }

        public PlatformReflectionBuilder(IReflectionEnumerator<T> treeEnumerator,
            IPlatformEntityConverter<T> entityConverter) : this(treeEnumerator, entityConverter,
            Guid.NewGuid())
        {
        }

        public IReflectionResult Build(out IPlatformReflection platformReflection)
        {
            // The GUID is fixed per builder, so repeated Build calls on one builder produce
            // reflections with the same ID but different Names.
            platformReflection = new PlatformReflection(m_guid, DateTime.Now);
            var controller = new PlatformReflectionController(platformReflection);
            foreach (var node in m_treeEnumerator)
            {
                IPlatformEntity platformEntity;
                try
                {
                    // The converter receives the node's second item first and its first item
                    // second.
                    platformEntity = m_entityConverter.Convert(node.Item2, node.Item1);
                }
                catch (Exception e)
                {
                    platformReflection = null;
                    // Only the exception message reaches the result. The entities added before the
                    // failure go with the discarded reflection.
                    return new ReflectionResult(ErrorCode.ConvertFailure, e.Message);
                }

                var jobResult = controller.Add(platformEntity);
                if (!jobResult.Success())
                {
                    platformReflection = null;
                    return jobResult;
                }
            }

            // Association runs only after every entity is added, so a dependent ID can be found
            // wherever it appeared in the enumeration order.
            controller.ReAssociate();
            return ReflectionResult.OK;
        }
    }
}
