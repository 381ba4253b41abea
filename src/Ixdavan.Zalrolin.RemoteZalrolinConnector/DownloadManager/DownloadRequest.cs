/*
 * WCF message contracts for a streamed download: the request body carries the session identifier,
 * and the response puts the file name in a header beside the content stream.
 */
using System.IO;
using System.ServiceModel;
using Ixdavan.Zalrolin.Common.DownloadManager;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector.DownloadManager
{
    [MessageContract]
    public class DownloadRequest
    {
        [MessageBodyMember]
        public DownloadSessionIdentifier DownloadSessionId;
    }

    [MessageContract]
    public class DownloadResponse
    {
        [MessageHeader(MustUnderstand = true)]
        public string DownloadFileName;

        [MessageBodyMember(Order = 1)]
        public Stream Stream;
    }
}
