/*
 * Two calls keyed by a download session: one returns the file name, the other its content as a
 * stream.
 */
using Ixdavan.Zalrolin.Common.DownloadManager;
using System.IO;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteDownloadService
    {
        string GetDownloadFileName(DownloadSessionIdentifier downloadSessionId);

        Stream Download(DownloadSessionIdentifier downloadSessionId);
    }
}
