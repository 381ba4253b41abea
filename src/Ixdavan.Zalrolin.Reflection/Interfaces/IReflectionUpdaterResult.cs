/*
 * Describes a reflection update's outcome: its duration, the count of VMs removed, and the
 * resulting reflection, which changes only through SetReflection.
 */
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Interfaces
{
    using System;

    public interface IReflectionUpdaterResult<TReflection>
    {
        TimeSpan Duration { get; set; }
        int TotalVmsRemoved { get; set; }
        TReflection Reflection { get; }
        void SetReflection(TReflection newReflection);
    }
}
