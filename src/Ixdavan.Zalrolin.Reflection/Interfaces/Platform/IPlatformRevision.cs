/*
 * Exposes the timestamp that entities and reflections share through inheritance.
 */
using System;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IPlatformRevision
    {
        DateTime TimeStamp { get; }
    }
}
