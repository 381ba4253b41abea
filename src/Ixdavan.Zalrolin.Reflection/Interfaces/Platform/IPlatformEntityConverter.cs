/*
 * Converts a raw reflection object of type T into a platform entity placed under the given parent
 * identifier.
 */
using Ixdavan.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IPlatformEntityConverter<in T>
    {
        IPlatformEntity Convert(T reflectionObj, IIdentifier parent);
    }
}
