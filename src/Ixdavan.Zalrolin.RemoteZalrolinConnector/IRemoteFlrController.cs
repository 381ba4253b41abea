/*
 * Operations for file-level restore sessions on a site. A journal view session is mounted for a VM
 * at a checkpoint and identified by an FlrSessionIdentifier. That identifier is then used to
 * browse paths, open download sessions, restore files and finally unmount. Session information can
 * be read per session or for all local sessions, and restores can be checked in advance on either
 * the protected or the recovery site. Ping is inherited.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Credentials;
using Ixdavan.Zalrolin.Common.DownloadManager;
using Ixdavan.Zalrolin.Common.FLR;
using Ixdavan.Zalrolin.Common.Protection;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteFlrController : IPing
    {
        // Mount NEW FLR Session
        FlrSessionIdentifier MountNewJournalViewSession(
            ProtectionGroupIdentifier vpgId,
            VMIdentifier vmId,
            DiskAttachmentInfo dap,
            CheckpointIdentifier checkpointId,
            string initialDownloadPath = null);
        // Unmount an existing FLR Session
        CommandTaskIdentifier UnmountFlrSessionAsync(FlrSessionIdentifier flrSessionId);
        // Browsing
        PathInformation GetFlrPathInformation(
            FlrSessionIdentifier flrSessionId,
            string path,
            char pathDelimiter,
            int? pageNumber = null,
            int? pageSize = null
            );
        // Download
        DownloadSessionIdentifier CreateFlrDownloadSession(FlrSessionIdentifier flrSessionId, IList<string> paths, bool compressed, char pathDelimiter);
        // Restore
        List<FlrSessionInformationBase> GetSessions(FlrSessionIdentifier flrSessionId);
        /// <summary>
        /// Takes no session identifier, unlike GetSessions above, and returns a list of the local
        /// sessions.
        /// </summary>
        List<FlrSessionInformationBase> GetLocalSessions();
        FlrSessionInformationBase GetSpecificFlrSession(FlrSessionIdentifier flrSessionId);
        /// <summary>
        /// Restores the given paths from the session using a named VM credentials alias, and
        /// returns a command task identifier instead of waiting for the restore.
        /// </summary>
        CommandTaskIdentifier InternalRestore(FlrSessionIdentifier flrSessionId, IList<string> paths, AliasName vmCredentialsAlias);

        /// <summary>
        /// Returns void, so the only result a caller sees is whether the call throws; the
        /// recovery-site variant below takes the same arguments.
        /// </summary>
        void ProtectedSiteRestoreFilesPreValidation(FlrSessionInformationBase flrSessionInformation,
            AliasName vmCredentialsAlias);
        void RecoverySiteRestoreFilesPreValidation(FlrSessionInformationBase flrSessionInformation,
            AliasName vmCredentialsAlias);
    }
}
