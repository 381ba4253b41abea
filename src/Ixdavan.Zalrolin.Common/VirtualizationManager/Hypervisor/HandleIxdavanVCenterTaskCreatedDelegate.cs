using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// Called when a task of the product is created on the hypervisor manager.
    /// </summary>
    public delegate void HandleIxdavanVCenterTaskCreatedDelegate();
}
