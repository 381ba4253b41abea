using Ixdavan.Zalrolin.Common.Org.Ixdavan;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Accessors.Tenants
{
    public interface IZalrolinIxdavanOrganizationReader
    {
        /// <summary>
        /// The organization whose items are kept under the owners, or null when none is.
        /// </summary>
        IxdavanOrganizationInfo GetIxdavanOrganizationByOwner(OwnersIdentifier ownersIdentifier);
    }
}
