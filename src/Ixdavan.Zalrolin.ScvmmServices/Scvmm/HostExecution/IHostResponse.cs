using System;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.HostExecution
{
    /// <summary>
    /// The answer of a command or script run on a host.
    /// </summary>
    public interface IHostResponse
    {
    }
}
