/*
 * Applies adds, removals and merges to a reflection, and links entities with their dependents.
 * Writes go through the mutable wrapper of the concrete PlatformReflection, so the reflection
 * given must be one, and each add or removal takes the reflection's lock on its own. Update
 * replaces an entity by deleting it with its subtree and adding it back, and a merge does the same
 * for every entity of another reflection. ReAssociate first resets every entity and then lets each
 * entity's dependents associate with it, with each step under the reflection's lock.
 */
using System;
using Ixdavan.Common;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.Platform.Jobs;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public class PlatformReflectionController : IPlatformReflectionController
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        protected readonly IPlatformReflection m_platformReflection;

        public PlatformReflectionController(IPlatformReflection platformReflection)
        {
            m_platformReflection = platformReflection;
        }

        public IReflectionResult Add(IPlatformEntity newEntity)
        {
            s_logger.Info("{0} add new Entity {1}", new object[] { m_platformReflection.Name, newEntity.Symbol });
            // TryAddOrUpdate replaces any entity with the same ID, so Add also serves as an
            // overwrite.
            var ok = MutableReflection().TryAddOrUpdate(newEntity, out var error);
            if (!ok)
            {
                return new ReflectionResult(ErrorCode.UpdateFailure, error);
            }

            return ReflectionResult.OK;
        }

        public IReflectionResult Delete(IIdentifier id)
        {
            s_logger.Info("{0} remove {1}", new object[] { m_platformReflection.Name, id });
            try
            {
                var entities = MutableReflection().TryRemove(id);
                if (entities.Length > 0)
                {
                    // The count includes the entity itself and all of its descendants.
                    s_logger.Info("{0} remove {1} entities", new object[] { m_platformReflection.Name, entities.Length });
                }
            }
            catch (Exception e)
            {
                s_logger.Error(e, $"{m_platformReflection.Name} fail remove {id} with reason:{e.Message}");
                // Any exception during removal is logged and mapped to EntityErrorState. Entities
                // already removed before the exception stay removed.
                return new ReflectionResult(ErrorCode.EntityErrorState, e.Message);
            }

            return ReflectionResult.OK;
        }

        public IReflectionResult Update(IPlatformEntity newEntity)
        {
            // Delete removes the entity's whole subtree, so after Update its descendants are gone
            // unless they are added again.
            Delete(newEntity.ID);
            return Add(newEntity);
        }

        public IReflectionResult Update(IPlatformReflection platformReflection)
        {
            // This is a reference comparison. Merging a reflection into itself would delete all of
            // its entities and then find nothing left to add back, so it is refused.
            if (m_platformReflection == platformReflection)
            {
                throw new PlatformReflectionException(ErrorCode.MergedReflection, "trying merge self");
            }
            // All deletes run before any add, so an entity just added from the other reflection
            // cannot be removed again as part of a later delete's subtree.
            foreach (var entity in platformReflection.Entities)
            {
                Delete(entity.ID);
            }
            foreach (var entity in platformReflection.Entities)
            {
                var addJobResult = Add(entity);
                // Add returns the shared ReflectionResult.OK instance on success, so the reference
                // comparison holds.
                if (addJobResult != ReflectionResult.OK)
                {
                    return addJobResult;
                }
            }

            return ReflectionResult.OK;
        }

        public IReflectionResult Associate()
        {
            s_logger.Trace("{0} associate entities", new object[] { m_platformReflection.Name });
            // DoAssociate enumerates the reflection, which takes Sync again on this thread.
            // Monitor re-entry lets this happen without deadlock.
            lock (m_platformReflection.Sync)
            {
                try
                {
                    DoAssociate();
                }
                catch (Exception e)
                {
                    return new ReflectionResult(ErrorCode.AssociateFailure, e.Message);
                }
            }

            return ReflectionResult.OK;
        }

        private void DoAssociate()
        {
            foreach (var entity in m_platformReflection)
            {
                var dependents = entity.GetDependents();
                foreach (var dependent in dependents)
                {
                    var dependentEntity = m_platformReflection.GetEntity(dependent);
                    if (dependentEntity != null)
                    {
                        // Associate is called on the dependent and receives the entity that listed
                        // it. A dependent ID with no stored entity is only logged.
                        dependentEntity.Associate(entity);
                    }
                    else
                    {
                        s_logger.Warn("{0} missing associated id: {1} in entity {2}", new object[] { m_platformReflection.Name, dependent, entity.ID });
                    }
                }
            }
        }

        public IReflectionResult UnAssociate()
        {
            lock (m_platformReflection.Sync)
            {
                foreach (var entity in m_platformReflection)
                {
                    // Every entity is reset before ReAssociate runs Associate.
                    entity.Reset();
                }
            }
            return ReflectionResult.OK;
        }

        public IReflectionResult ReAssociate()
        {
            UnAssociate();
            return Associate();
        }

        private PlatformReflection.MutablePlatformReflection MutableReflection()
        {
            // Throws InvalidCastException when the reflection is any other IPlatformReflection
            // implementation.
            return ((PlatformReflection)m_platformReflection).Mutable();
        }
    }
}
