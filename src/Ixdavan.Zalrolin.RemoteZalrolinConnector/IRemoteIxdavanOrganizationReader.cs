/*
 * Declares a WCF service contract, on top of IPing, that returns an IxdavanOrganization for an
 * identifier, with IxdavanException as its fault type.
 */
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract]
    public interface IRemoteIxdavanOrganizationReader : IPing
    {
        [OperationContract, FaultContract(typeof(IxdavanException))]
        IxdavanOrganization GetIxdavanOrganization(IxdavanOrganizationIdentifier ixdavanOrganizationIdentifier);
    }
}
