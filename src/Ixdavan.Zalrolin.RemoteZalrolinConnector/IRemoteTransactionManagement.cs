/*
 * Declares per-protection-group transaction calls on top of IPing: start, commit with storage
 * data, rollback, and a commit covering two groups.
 */
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteTransactionManagement : IPing
    {
        void StartTransaction(ProtectionGroupIdentifier identifier, bool shouldInvolveUndoLog);

        /// <summary>
        /// shouldInvolveUndoLog defaults to false here but must be passed to StartTransaction; C#
        /// takes such defaults from the declaration a call is compiled against.
        /// </summary>
        void Commit(ProtectionGroupIdentifier identifier, ProtectionGroupStorageObject protectionGroupData, bool shouldInvolveUndoLog = false);

        void Rollback(ProtectionGroupIdentifier identifier, bool shouldInvolveUndoLog = false);

        void CommitProtectionGroups(ProtectionGroupIdentifier id1, ProtectionGroupStorageObject protectionGroupData1,
            ProtectionGroupIdentifier id2, ProtectionGroupStorageObject protectionGroupData2,
            bool shouldInvolveUndoLog = false);
    }
}
