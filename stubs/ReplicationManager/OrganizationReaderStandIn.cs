// Stands in for the replication manager's tenants accessor (not in the first commit): it finds an
// organization by owners among the organizations it is given.
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Zalrolin.Accessors.Tenants;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Stubs.ReplicationManager
{
    public class OrganizationReaderStandIn : IZalrolinIxdavanOrganizationReader
    {
        private readonly List<IxdavanOrganizationInfo> m_organizations;

        public OrganizationReaderStandIn(IEnumerable<IxdavanOrganizationInfo> organizations)
        {
            m_organizations = organizations.ToList();
        }

        public IxdavanOrganizationInfo GetIxdavanOrganizationByOwner(OwnersIdentifier ownersIdentifier)
        {
            return m_organizations.FirstOrDefault(organization => organization.OwnersIdentifier.Equals(ownersIdentifier));
        }
    }
}
