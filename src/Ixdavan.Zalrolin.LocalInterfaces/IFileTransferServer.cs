using System.ServiceModel;

namespace Ixdavan.Zalrolin.LocalInterfaces
{
    /// <summary>
    /// Serves the files of the site's file repository to the hosts.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IFileTransferServer
    {
        /// <summary>
        /// The content of the repository's file by that name; a fault when it has none.
        /// </summary>
        [OperationContract]
        byte[] GetFile(string fileName);
    }
}
