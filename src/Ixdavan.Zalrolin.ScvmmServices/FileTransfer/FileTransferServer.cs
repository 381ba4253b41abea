/*
 * Serves files as a single WCF service instance: the requested name is resolved to a local path
 * through the repository, and the whole file is read into memory and returned in one reply.
 */
using System.IO;
using System.ServiceModel;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.LocalInterfaces;

namespace Ixdavan.Zalrolin.ScvmmServices.FileTransfer
{
    /// <summary>
    /// Serves the repository's files.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class FileTransferServer : IFileTransferServer
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly IFileRepository m_repository;

        public FileTransferServer(IFileRepository repository)
        {
            m_repository = repository;
        }

        public byte[] GetFile(string fileName)
        {
            var path = m_repository.GetFilePath(fileName);
            // A name that was never offered and an offered path whose file has since gone both end
            // in the same FaultException, which WCF sends to the caller as a fault rather than a
            // file exception.
            if (path == null || !File.Exists(path))
            {
                throw new FaultException(string.Format("No file {0} in the repository", fileName));
            }

            s_logger.Info("Sending {0} ({1})", fileName, path);
            return File.ReadAllBytes(path);
        }
    }
}
