namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    using System.ServiceModel;
    using Ixdavan.Infra;
    using Ixdavan.Zalrolin.Common.ServiceProfiles;

    // NOTE: If you change the interface name "IRemoteServiceProfileManager" here, you must also update the reference to "IRemoteServiceProfileManager" in App.config.
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService", Name = "IRemoteServiceProfileManager")]
    public interface IRemoteServiceProfile : IPing
    {
        /// <summary>
        /// The contract Name pins the WCF contract name, so renaming this interface does not change
        /// what App.config and the peer expect.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        void SetRemoteServiceProfileConfiguration(ServiceProfileConfiguration serviceProfileConfiguration);

        /// <summary>
        /// Returns this site's own profile, the counterpart of the setter used on the remote side.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        ServiceProfileConfiguration GetLocalServiceProfileConfiguration();
    }
}
