/*
 * Declares a WCF contract, on top of IPing, for reading and updating site configuration, API
 * version, clock, time zone and public cloud settings. Each operation declares IxdavanException as
 * its fault type.
 */
using System;
using System.ServiceModel;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Backup.Jobs;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.SystemSettings;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    [ServiceContract(Namespace = "http://IxdaVan/ZalrolinService")]
    public interface IRemoteSiteController : IPing
    {
        [OperationContract, FaultContract(typeof (IxdavanException))]
        void UpdateSiteConfiguration(SiteConfiguration newConfiguration);

        /// <summary>
        /// Three members carry NoAuthentication: this one, GetLocalApiVersion and the
        /// ThisSiteIdentifier getter. No other operation here has it.
        /// </summary>
        [OperationContract, FaultContract(typeof (IxdavanException)), NoAuthentication]
        SiteConfiguration GetLocalSiteConfiguration();

        [OperationContract, FaultContract(typeof(IxdavanException))]
        string GetIP(SiteIdentifier siteIdentifier);

        [OperationContract, FaultContract(typeof(IxdavanException)), NoAuthentication]
        ZalrolinApiVersion GetLocalApiVersion();

        [OperationContract, FaultContract(typeof(IxdavanException))]
        SiteProviderVirtualDatacenterConfiguration GetLocalSiteProviderVirtualDatacenterConfiguration();

        [OperationContract, FaultContract(typeof(IxdavanException))]
        DateTime GetCurrentTime();

        [OperationContract, FaultContract(typeof(IxdavanException))]
        SiteZoneInfo GetTimeZoneInfo();

        /// <summary>
        /// Returns the time zone as a string, alongside GetTimeZoneInfo, which returns a
        /// SiteZoneInfo object.
        /// </summary>
        [OperationContract, FaultContract(typeof(IxdavanException))]
        string GetTimeZoneInfoSerialized();

        /// <summary>
        /// The contract attributes sit on the get accessor, which makes the getter itself the
        /// operation; the property has no setter.
        /// </summary>
        SiteIdentifier ThisSiteIdentifier { [OperationContract, FaultContract(typeof (IxdavanException)), NoAuthentication] get; }

        [OperationContract, FaultContract(typeof(IxdavanException))]
        PublicCloudSiteSettings GetLocalPublicCloudSiteSettings();
    }
}
