/*
 * Declares, on top of IPing, per-VPG volume and VM operations: creating and removing protected
 * volumes, preparing a VM with its disks, and shutting VMs down. Every call takes the
 * ProtectionGroupIdentifier as its first argument.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteUndoableOperations : IPing
    {
        void CreateProtectedVolume(ProtectionGroupIdentifier protectionGroupIdentifier, VMIdentifier vmId, VolumeIdentifier volumeIdentifier, DiskLocationParams diskLocationParams, bool isRdm, ulong sizeInLB);

        /// <summary>
        /// Takes exactly the same arguments as CreateProtectedVolume but returns a
        /// VraInternalIdentifier; sizeInLB is an unsigned 64-bit value.
        /// </summary>
        VraInternalIdentifier CreateProtectedVolumeReturnOwner(ProtectionGroupIdentifier protectionGroupIdentifier, VMIdentifier vmId, VolumeIdentifier volumeIdentifier, DiskLocationParams diskLocationParams, bool isRdm, ulong sizeInLB);

        void RemoveProtectedVolume(ProtectionGroupIdentifier protectionGroupIdentifier, VMIdentifier vmId, DiskLocationParams diskLocationParams);

        void PrepareVmForProtection(ProtectionGroupIdentifier protectionGroupIdentifier, VMIdentifier vmId, ICollection<DiskLocationParams> volumes);

        /// <summary>
        /// timeout and interval are both TimeSpans, and forceShutdown has no default, so every
        /// caller must pass it.
        /// </summary>
        void ShutdownVMsOptionalForceShutdown(ProtectionGroupIdentifier protectionGroupIdentifier, ICollection<VMIdentifier> vmsToShutdown, System.TimeSpan timeout, System.TimeSpan interval, bool forceShutdown);
    }
}
