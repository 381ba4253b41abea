/*
 * Contract for storing and fetching the local platform reflection snapshot.
 */
namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface ILocalPlatformReflectionCache<in T>
    {
        void SetLocal(IPlatformReflection reflection);

        IPlatformReflection GetLocalPlatformReflection();
    }
}
