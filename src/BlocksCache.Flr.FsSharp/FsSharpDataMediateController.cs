/*
 * A WCF service object, served as one instance for every call, that keeps the VRA connectors pool
 * it is built with and answers Ping.
 */
using System.ServiceModel;
using Ixdavan.Vba.BlocksCache.Vra.Connector;
using Ixdavan.VbaComm.Flr;

namespace BlocksCache.Flr.FsSharp
{
    /// <summary>
    /// The file-level restore controller over the appliance's VRA connections.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, Namespace = "http://IxdaVan/ZalrolinService")]
    public class FsSharpDataMediateController : IVbaFlrController
    {
        private readonly VbaVraConnectorsPool m_vbaVraConnectorsPool;

        public FsSharpDataMediateController(VbaVraConnectorsPool vbaVraConnectorsPool)
        {
            m_vbaVraConnectorsPool = vbaVraConnectorsPool;
        }

        /// <summary>
        /// Does nothing; a call that returns without a fault shows the caller can reach the
        /// service.
        /// </summary>
        public void Ping()
        {
        }
    }
}
