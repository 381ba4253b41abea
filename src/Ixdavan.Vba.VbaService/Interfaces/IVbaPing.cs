using System.ServiceModel;
using Ixdavan.Infra;

namespace Ixdavan.Vba.VbaService.Interfaces
{
    [ServiceContract]
    public interface IVbaPing
    {
        /// <summary>
        /// Lets clients receive IxdavanException as a typed SOAP fault instead of a generic one.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        string Ping(string ping);
    }
}
