/*
 * Generic job contract exposing a typed context. It is covariant in TContext, so it converts to
 * broader context types.
 */
namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform.Jobs
{
    using ReflectionInterfaces.Platform.Jobs;

    public interface IReflectionJob<out TContext> where TContext : IReflectionJobContext
    {
        TContext Context { get; }
    }
}
