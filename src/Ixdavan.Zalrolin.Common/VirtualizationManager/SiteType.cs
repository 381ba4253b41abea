using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager
{
    /// <summary>
    /// Whether a site runs on premises or in a public cloud.
    /// </summary>
    [DataContract]
    public enum SiteType
    {
        [EnumMember]
        OnPremises,

        [EnumMember]
        PublicCloud
    }
}
