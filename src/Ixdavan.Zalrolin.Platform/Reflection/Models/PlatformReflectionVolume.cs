/*
 * Builds a volume of a VM's platform reflection from the location part of a cached VM volume
 * reflection plus attachment info the caller supplies.
 */
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;

namespace Ixdavan.Zalrolin.Platform.Reflection.Models
{
    /// <summary>
    /// A volume of a virtual machine: where the reflection places it and how it is attached.
    /// </summary>
    public class PlatformReflectionVolume
    {
        public PlatformReflectionVolume(DiskLocationParams diskLocationParams, DiskAttachmentInfo diskAttachmentInfo)
        {
            DiskLocationParams = diskLocationParams;
            DiskAttachmentInfo = diskAttachmentInfo;
        }

        public DiskLocationParams DiskLocationParams { get; }
        public DiskAttachmentInfo DiskAttachmentInfo { get; }

        public static PlatformReflectionVolume FromVmVolumeReflection(VMVolumeReflection vmVolumeReflection, DiskAttachmentInfo diskAttachmentInfo)
        {
            // A null VMVolumeInfo gives a null DiskLocationParams rather than an exception, but
            // vmVolumeReflection itself must not be null. diskAttachmentInfo is kept as given.
            return new PlatformReflectionVolume(vmVolumeReflection.VMVolumeInfo?.DiskLocationParams, diskAttachmentInfo);
        }
    }
}
