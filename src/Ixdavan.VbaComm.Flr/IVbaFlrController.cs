using System.ServiceModel;
using Ixdavan.Zalrolin.RemoteZalrolinConnector;

namespace Ixdavan.VbaComm.Flr
{
    /// <summary>
    /// The backup appliance's file-level restore controller.
    /// </summary>
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IVbaFlrController : IPing
    {
    }
}
