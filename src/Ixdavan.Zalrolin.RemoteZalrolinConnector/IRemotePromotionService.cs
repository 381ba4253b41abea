/*
 * Declares a remote contract, extending IPing, with one call that starts mirror promotion for a VM
 * disk and returns a command task identifier, and two calls that clean up an old recovery mirror
 * on a given recovery host.
 */
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemotePromotionService : IPing
    {
        CommandTaskIdentifier HandleRemoteMirrorPromotion(ProtectionGroupIdentifier identifier, MirrorIdentifier mirror, VMIdentifier vmIdentifier, DiskLocationParams disk);
        void CleanupOldRecoveryMirror(ProtectionGroupIdentifier protectionGroupIdentifier, MirrorIdentifier mirror, HostIdentifier recoveryHost, RecoveryVolumeInfo recoveryVolumeInformation);
        /// <summary>
        /// Takes the same arguments as CleanupOldRecoveryMirror, plus the identifier of the new
        /// protected volume.
        /// </summary>
        void CleanupOldRecoveryMirrorV2(ProtectionGroupIdentifier protectionGroupIdentifier, MirrorIdentifier mirror, HostIdentifier recoveryHost, RecoveryVolumeInfo recoveryVolumeInformation, VolumeIdentifier newProtectedVolume);
    }
}
