using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Zcm.Interfaces.Enums
{
    /// <summary>
    /// How often a service profile's backup runs.
    /// </summary>
    [DataContract]
    public enum ZcmSchedulePeriodType
    {
        [EnumMember]
        Daily,

        [EnumMember]
        Weekly,

        [EnumMember]
        Monthly
    }
}
