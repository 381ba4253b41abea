/*
 * Declares site-pairing operations on top of IPing; the interface carries no WCF contract
 * attributes.
 */
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.DataContracts.SiteOperations;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteSiteOperations : IPing
    {
        void UnpairByOtherSite(SiteConfiguration localSiteConfiguration, bool keepDisks);
        void ChangeCredentials(SiteIdentifier siteIdentifier, string hostname, string username, string password);

        /// <summary>
        /// Only this member carries NoAuthentication. It takes the caller's own connection and
        /// authentication parameters and returns a SetPeerResult.
        /// </summary>
        [NoAuthentication]
        SetPeerResult SetPeerWithAccessCode(SiteConnectionParameters callerConnectionParameters,
            SiteAuthenticationParameters callerAuthenticationParameters, OwnersIdentifier ownersIdentifier);
    }
}
