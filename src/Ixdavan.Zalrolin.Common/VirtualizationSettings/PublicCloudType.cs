using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationSettings
{
    /// <summary>
    /// The public cloud a site runs in; None for a site on premises.
    /// </summary>
    [DataContract]
    public enum PublicCloudType
    {
        [EnumMember]
        None,

        [EnumMember]
        Azure,

        [EnumMember]
        Aws
    }
}
