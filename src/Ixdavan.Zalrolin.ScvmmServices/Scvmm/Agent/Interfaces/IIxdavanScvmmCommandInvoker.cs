using System;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Interfaces
{
    /// <summary>
    /// Runs the product's own commands on the SCVMM server.
    /// </summary>
    public interface IIxdavanScvmmCommandInvoker
    {
    }
}
