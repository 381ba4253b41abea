/*
 * Describes the state a reflection job runs against: identity, timestamp, display name, the jobs
 * logger, the previous and current reflections, and an untyped result slot. The generic form adds
 * typed data and query access and is covariant in both type parameters.
 */
using System;

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs
{
    using Reflection.Interfaces.Platform;

    public interface IReflectionJobContext
    {
        Guid ID { get; }
        DateTime TimeStamp { get; }
        string DisplayName { get; }
        IReflectionJobsLogger Jobs { get; }
        /// <summary>
        /// Settable, while Reflection below is read-only.
        /// </summary>
        IPlatformReflection PrevReflection { get; set; }
        IPlatformReflection Reflection { get; }
        object Result { get; set; }
    }

    public interface IReflectionJobContext<out TDataContext, out TPlatformQuery> : IReflectionJobContext
        where TDataContext : IReflectionJobDataContext
        where TPlatformQuery : IPlatformQueryProxy
    {
        TDataContext Data { get; }
        TPlatformQuery Query { get; }
    }
}
