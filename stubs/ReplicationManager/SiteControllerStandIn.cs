// Stands in for the replication manager's site controller (not in the first commit): it knows
// which owners each paired peer site's items are kept under, from the pairs it is given.
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Services.Site.SiteController;

namespace Ixdavan.Stubs.ReplicationManager
{
    public class SiteControllerStandIn : ISiteController
    {
        private readonly Dictionary<SiteIdentifier, OwnersIdentifier> m_ownersBySite;

        public SiteControllerStandIn(IDictionary<SiteIdentifier, OwnersIdentifier> ownersBySite)
        {
            m_ownersBySite = new Dictionary<SiteIdentifier, OwnersIdentifier>(ownersBySite);
        }

        public OwnersIdentifier ConvertToOwnersIdentifier(SiteIdentifier siteIdentifier)
        {
            return m_ownersBySite[siteIdentifier];
        }

        public SiteIdentifier ConvertToPeerSiteIdentifier(OwnersIdentifier ownersIdentifier)
        {
            return m_ownersBySite.First(pair => pair.Value.Equals(ownersIdentifier)).Key;
        }
    }
}
