/*
 * Declares a WCF contract with one operation that takes a VPG identifier and a
 * ProtectionGroupState and returns a CommandTaskIdentifier. Unlike its siblings, it does not
 * extend IPing.
 */
using System.Net;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Commands;
using Ixdavan.Zalrolin.Common.Protection;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteVpgDataSynchronizationLogic
    {
        [OperationContract, FaultContract(typeof(IxdavanException)), FaultContract(typeof(WebException))]
        CommandTaskIdentifier ForceSetErroneousStatus(
            ProtectionGroupIdentifier vpgIdToSetToErrorState,
            ProtectionGroupState errorState);
    }
}
