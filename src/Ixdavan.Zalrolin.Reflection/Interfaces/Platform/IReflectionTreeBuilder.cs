/*
 * Runs a tree build and returns the T result through an out parameter, with an IReflectionResult
 * status.
 */
using Ixdavan.Common;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IReflectionTreeBuilder<T>
    {
        IReflectionResult Exec(out T result);
    }
}
