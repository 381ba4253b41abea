using System.ServiceModel;

namespace Ixdavan.HyperVAgent.Service
{
    /// <summary>
    /// The site's service the Hyper-V host agents reach over WCF.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IHyperVWcfAgentService
    {
        /// <summary>
        /// Lets an agent probe the site.
        /// </summary>
        [OperationContract]
        void Ping();
    }
}
