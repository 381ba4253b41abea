/*
 * Builds a complete platform reflection and returns it through an out parameter, alongside an
 * IReflectionResult status.
 */
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    using Reflection.Interfaces;
    
    public interface IPlatformReflectionBuilder<T>
    {
        IReflectionResult Build(out IPlatformReflection platformReflection);
    }
}
