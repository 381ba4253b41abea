using System;

namespace Ixdavan.Zalrolin.HypervisorServices.InitialReflectionContext
{
    /// <summary>
    /// What a reflection scan starts from.
    /// </summary>
    public interface IInitialReflectionContext
    {
    }
}
