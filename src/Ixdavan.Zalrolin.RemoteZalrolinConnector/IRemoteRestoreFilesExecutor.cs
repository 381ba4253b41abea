/*
 * Declares the remote side of a file-level restore. Calls keyed by FlrRestoreIdentifier act on the
 * restore as a whole, while calls keyed by FlrFileDownloadIdentifier act on a single file upload.
 * Unlike several sibling interfaces, it carries no WCF contract attributes.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.Backup.Target;
using Ixdavan.Zalrolin.Common.Credentials;
using Ixdavan.Zalrolin.Common.FLR;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteRestoreFilesExecutor : IPing
    {
        void StartRestoreOperation(FlrRestoreIdentifier restoreId, VMIdentifier vmId,
            AliasName credentialsAlias);

        /// <summary>
        /// The file size is passed as a long, the same type that VerifySpace takes for its size in
        /// bytes.
        /// </summary>
        void BeginUploadFile(FlrFileDownloadIdentifier fileDownloadId, RestoreFilesPath guestFilePath, long fileSize);

        bool IsDirectoryExists(FlrRestoreIdentifier restoreId, RestoreFilesPath directory);

        bool CreateDirectory(FlrRestoreIdentifier restoreId, RestoreFilesPath directory);

        List<string> GetSubDirectories(FlrRestoreIdentifier restoreId, RestoreFilesPath directory, string searchPattern);

        /// <summary>
        /// Progress is read per file download here, whereas GetUploadToolProgress reads it per
        /// restore.
        /// </summary>
        FlrUploadProgress GetUploadProgress(FlrFileDownloadIdentifier fileDownloadId);

        void UnmarkFile(FlrFileDownloadIdentifier fileDownloadId, RestoreFilesPath file);

        void UploadFlrTool(FlrRestoreIdentifier restoreId, RestoreFilesPath targetPath);

        // ReSharper disable once UnusedMemberInSuper.Global
        FlrUploadProgress GetUploadToolProgress(FlrRestoreIdentifier restoreId);

        long GetFlrToolSize(FlrRestoreIdentifier restoreId);

        /// <summary>
        /// Both dates are nullable, so either one may be passed as null; the outcome comes back as
        /// an FlrCommandExitCode.
        /// </summary>
        FlrCommandExitCode SetFileDates(FlrFileDownloadIdentifier fileDownloadId, RestoreFilesPath file,
            System.DateTime? creationDate, System.DateTime? modificationDate);

        void TryDeleteFileFailedToUpload(FlrRestoreIdentifier restoreId, RestoreFilesPath file);

        void DownloadToolLogs(FlrRestoreIdentifier restoreId);

        bool VerifySpace(FlrRestoreIdentifier restoreId, RestoreFilesPath file, long sizeInBytes);

        void EndRestoreOperation(FlrRestoreIdentifier restoreId);
    }
}
