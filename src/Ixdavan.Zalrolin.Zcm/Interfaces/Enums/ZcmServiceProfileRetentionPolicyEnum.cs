using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Zcm.Interfaces.Enums
{
    /// <summary>
    /// The retention policies a service profile offers.
    /// </summary>
    [DataContract]
    public enum ZcmServiceProfileRetentionPolicyEnum
    {
        [EnumMember]
        Standard
    }
}
