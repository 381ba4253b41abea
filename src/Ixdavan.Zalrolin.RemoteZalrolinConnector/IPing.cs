/*
 * One-operation WCF contract, exempt from authentication, whose Ping call lets a caller check that
 * a peer answers.
 */
using System.ServiceModel;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IPing
    {
        [OperationContract]
        [NoAuthentication]
        void Ping();
    }
}
