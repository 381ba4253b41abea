namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The kind of controller a VM volume is attached to.
    /// </summary>
    public enum VMVolumeType
    {
        SCSIController,
        NVMEController
    }
}
