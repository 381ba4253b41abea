/*
 * WCF contract for exchanging license data with a peer: setting and reading the license key,
 * reading and recording license types, reading feature flags and reporting remote usage. Each
 * operation declares IxdavanException as its fault. The two read calls marked NoAuthentication can
 * be made before the caller is authenticated.
 */
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Licensing;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteLicenseController : IPing
    {
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetCurrentLicenseKey(LicenseKey licenseKey, SiteIdentifier remoteSite);
        
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        LicenseKey GetCurrentLicenseKey();
        
        /// <summary>
        /// A null result means there is no license type to report.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [NoAuthentication]
        LicenseType? GetCurrentLicenseType();
        
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void SetLicenseTypeOfRemote(LicenseType? licenseType);

        /// <summary>
        /// Returns the features as a nullable ushort, so null is a valid answer.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        [NoAuthentication]
        ushort? GetLicenseFeatures();

        [OperationContract]
        [FaultContract(typeof(IxdavanException))]
        void UpdateRemoteLicenseUsage(RemoteLicenseUsage usage);
    }
}
