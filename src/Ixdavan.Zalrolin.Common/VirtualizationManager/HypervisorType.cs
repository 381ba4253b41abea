namespace Ixdavan.Zalrolin.Common.VirtualizationManager
{
    /// <summary>
    /// The kind of virtualization manager a site runs.
    /// </summary>
    public enum HypervisorType
    {
        vCenter
    }
}
