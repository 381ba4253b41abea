using System;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    /// <summary>
    /// The last error seen on an entity: its code, a description and when it happened.
    /// </summary>
    public interface IPlatformEntityError
    {
        ErrorCode ErrorCode { get; }
        string Description { get; }
        DateTime TimeStamp { get; }
        bool Success();
    }
}
