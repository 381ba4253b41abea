/*
 * Lets callers add or remove remote sites, by SiteIdentifier, in a virtualization manager
 * reflection cache.
 */
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces
{
    public interface IVirtualizationManagerReflectionCache
    {
        void AddSite(SiteIdentifier remoteSiteIdentifier);
        void RemoveSite(SiteIdentifier remoteSiteIdentifier);        
    }
}
