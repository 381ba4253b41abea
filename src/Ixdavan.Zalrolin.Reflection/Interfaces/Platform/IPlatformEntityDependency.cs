/*
 * Contract for an entity's dependency links: read dependents, associate another entity, and reset.
 */
using Ixdavan.Common;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IPlatformEntityDependency
    {
        IIdentifier[] GetDependents();
        void Associate(IPlatformEntity id);
        void Reset();
    }
}
