using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// The priority of a protection group's traffic.
    /// </summary>
    [DataContract]
    public enum ProtectionGroupPriority
    {
        [EnumMember]
        Low,

        [EnumMember]
        Medium,

        [EnumMember]
        High
    }
}
