/*
 * Declares the contracts around cached reflections: waiting for the first or the local reflection,
 * filtering protected VMs, and a cache keyed by SiteIdentifier with a separate local slot.
 * ICachedReflections combines waiting and local platform-reflection caching with site-keyed get,
 * set, remove and contains operations.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces
{
    /// <summary>
    /// Parameterless, so handlers learn only that an update happened, not what changed.
    /// </summary>
    public delegate void ReflectionUpdatedEventHandler();

    public interface IReflectionUpdateWaiter
    {
        /// <summary>
        /// Wait for first reflection to be filled.
        /// </summary>
        /// <param name="waitForFirstReflection">If false - wait up to 100 msec. if true - forever.</param>
        /// <returns>was in-time or not.</returns>
        bool WaitForFirstReflection(bool waitForFirstReflection);

        void WaitForLocalReflection();

        void SetReflectionIsReady();
    }

    public interface ILightReflectionFilter
    {
        /// <summary>
        /// This overload takes its candidate VMs from the caller; the one below takes no input.
        /// </summary>
        HashSet<VMIdentifier> GetProtectedVms(IEnumerable<VMIdentifier> allVms);
        HashSet<VMIdentifier> GetProtectedVms();
    }

    /// <summary>
    /// T is the per-site reflection type. It is also passed as the type argument of
    /// ILocalPlatformReflectionCache, whose own methods work on IPlatformReflection rather than T.
    /// </summary>
    public interface ICachedReflections<T> : IReflectionUpdateWaiter, ILocalPlatformReflectionCache<T>
    {
        void SetCachedReflection(SiteIdentifier siteIdentifier, T indexedSiteReflection);
        void SetLocalCachedReflection(T indexedSiteReflection);
        void RemoveReflection(SiteIdentifier siteIdentifier);
        bool ContainsReflection(SiteIdentifier siteIdentifier);
        bool ContainsLocalReflection();
        T GetReflection(SiteIdentifier siteIdentifier);
        T GetLocalReflection();
    }
}
