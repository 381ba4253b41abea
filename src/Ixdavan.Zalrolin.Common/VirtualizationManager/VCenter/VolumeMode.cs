namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// How a disk is attached: as a plain virtual disk (mode not given), or as a raw device
    /// mapping in physical or virtual compatibility mode.
    /// </summary>
    public enum VolumeMode
    {
        disk_type_undefined,
        physical,
        @virtual
    }
}
