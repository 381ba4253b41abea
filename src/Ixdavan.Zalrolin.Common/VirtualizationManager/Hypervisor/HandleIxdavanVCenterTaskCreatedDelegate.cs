using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// Called when the product created a task on the vCenter.
    /// </summary>
    public delegate void HandleIxdavanVCenterTaskCreatedDelegate(IxdavanHypervisorTask task);
}
