/*
 * Links a child reflection object to its parent. The interface is contravariant in T, so a linker
 * for a base type also serves derived types.
 */
using Ixdavan.Common;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IReflectionObjectLinker<in T>
    {
        void Link(T parent, T child);
    }
}
