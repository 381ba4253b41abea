/*
 * Declares, on top of IPing, VRA-side calls that allocate a volume identifier, destroy or resize
 * protected volumes and mirrors, and read driver status. Each destroy and resize call takes the
 * ProtectionGroupIdentifier as its last argument.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVraController : IPing
    {
        VolumeIdentifier AllocateVolumeIdentifier();

        void DestroyProtectedVolume(VolumeIdentifier volumeIdentifier, ProtectionGroupIdentifier protectionGroupIdentifier);

        void DestroyMirror(HostIdentifier hostIdentifier, MirrorIdentifier mirror, ProtectionGroupIdentifier protectionGroupIdentifier);

        void DestroyMirrorAws(HostIdentifier hostIdentifier, MirrorIdentifier mirrorIdentifier, bool isKeepTargetDisk, PublicCloudVolumeLocation publicCloudVolumeLocation, ProtectionGroupIdentifier protectionGroupIdentifier);

        void ResizeProtectedVolume(VolumeIdentifier volumeIdentifier, ulong sizeInLB, ProtectionGroupIdentifier protectionGroupIdentifier);

        /// <summary>
        /// Takes volumes grouped by host but returns status keyed by volume alone, so the host
        /// grouping does not appear in the result.
        /// </summary>
        Dictionary<VolumeIdentifier, ProtectedVolumesDriverStatus> GetProtectedVolumesDriverStatus(
            Dictionary<HostIdentifier, List<VolumeIdentifier>> protectedHostsVolumes);
    }
}
