using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Services.Site.SiteController
{
    /// <summary>
    /// Maps peer sites to the owners their items are kept under, and back.
    /// </summary>
    public interface ISiteController
    {
        OwnersIdentifier ConvertToOwnersIdentifier(SiteIdentifier siteIdentifier);

        SiteIdentifier ConvertToPeerSiteIdentifier(OwnersIdentifier ownersIdentifier);
    }
}
