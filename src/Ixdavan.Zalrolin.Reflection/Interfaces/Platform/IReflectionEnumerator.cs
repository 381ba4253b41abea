using System;
using System.Collections.Generic;
using Ixdavan.Common;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    /// <summary>
    /// Yields the raw platform objects of a tree, each with its parent's identifier (Item1) and the
    /// object itself (Item2), parents before their children.
    /// </summary>
    public interface IReflectionEnumerator<T> : IEnumerable<Tuple<IIdentifier, T>>
    {
    }
}
