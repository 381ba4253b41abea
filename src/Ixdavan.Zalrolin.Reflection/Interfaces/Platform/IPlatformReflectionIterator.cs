using System.Collections.Generic;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    /// <summary>
    /// Walks entities of a reflection in the order the implementation defines.
    /// </summary>
    public interface IPlatformReflectionIterator : IEnumerable<IPlatformEntity>
    {
    }
}
