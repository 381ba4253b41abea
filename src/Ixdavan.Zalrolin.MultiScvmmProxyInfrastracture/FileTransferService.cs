using Ixdavan.Infra.Communication.WCF;
using Ixdavan.Zalrolin.LocalInterfaces;
using Ixdavan.Zalrolin.ScvmmServices.FileTransfer;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture
{
    public static class FileTransferService
    {
        private static IFileTransferServer FileTransferServer { get; set; }
        private static ServiceHost s_fileTrasferServiceHost;

        /// <summary>
        /// Initialize the file transfer service, using remote interface.
        /// </summary>
        /// <param name="fileRepository">The repository the transferred files are served from.</param>
        /// <param name="port">The port on which the file transfer service listens.</param>
        public static void Initialize(IFileRepository fileRepository, int port)
        {
            // A second Initialize closes the previous host first, so only one file transfer host
            // is left listening; otherwise the old host would keep the port and could not be
            // closed any more, because the field is overwritten.
            if (FileTransferServer != null)
            {
                Close();
            }

            FileTransferServer = new FileTransferServer(fileRepository);

            // Publish the File transfer services for External Communication (remote call)
            PublishFileTrasferServices(port.ToString());
        }

        /// <summary>
        /// This closes the most recently published host. The server object is kept, and a later
        /// Initialize replaces it.
        /// </summary>
        public static void Close()
        {
            WcfUtils.SafeCloseServiceHost(s_fileTrasferServiceHost);
        }

        private static void PublishFileTrasferServices(string httpsPort)
        {
            s_fileTrasferServiceHost = WcfUtils.PublishServices(
                FileTransferServer,
                $"https://localhost:{httpsPort}/files/",
                typeof(IFileTransferServer),
                new SecureHttpsBindingFactory(false),
                "http://IxdaVan/ZalrolinService",
                false,
                new List<IServiceBehavior> { new WebServicesBehavior() },
                true,
                null);
        }
    }
}
