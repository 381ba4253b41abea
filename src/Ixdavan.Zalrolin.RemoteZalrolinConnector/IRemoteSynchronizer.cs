/*
 * Declares calls, on top of IPing, that fetch protection group storage by sync stage, query
 * synchronization flags and VPG sync lists, exchange VRA info, and list or remove orphaned tasks.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VRA;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteSynchronizer : IPing
    {
        IDictionary<ProtectionGroupIdentifier, ProtectionGroupStorageObject> GetRemoteProtectionGroupStorage(
            VpgSyncStage stage);

        void ForceSynchronization();

        IList<PeerVraInfo> GetLocalVraInfo();

        void RemoveProtectionGroupFromUndoLog(ProtectionGroupIdentifier identifier);

        void SendLogSync(string syncMessage);

        void RemoveOrphandTasks();

        List<TaskIdentifier> GetOrphandTasks();

        bool IsConnectedBack(ProtectionGroupIdentifier protectionGroupIdentifier);

        /// <summary>
        /// These three flags are bool?, so a call can return null as well as true or false, and
        /// callers must treat null separately from false.
        /// </summary>
        bool? SignaledSynchronizationToStart();

        bool? IsGeneralDataSyncRequired();

        bool? HasGeneralDataSyncSucceeded();

        ICollection<ProtectionGroupIdentifier> GetTentativeVpgsToSync();

        ICollection<ProtectionGroupIdentifier> GetVpgsReadyToSync();

        ICollection<ProtectionGroupIdentifier> GetsVpgsThatFinishedSyncSucceesfully();
    }
}
