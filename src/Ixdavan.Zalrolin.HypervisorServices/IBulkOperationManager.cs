using System;

namespace Ixdavan.Zalrolin.HypervisorServices
{
    /// <summary>
    /// Runs operations on many VMs at once.
    /// </summary>
    public interface IBulkOperationManager
    {
    }
}
