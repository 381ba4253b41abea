using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Zcm.Interfaces.Enums
{
    /// <summary>
    /// The traffic-light status of a protection group.
    /// </summary>
    [DataContract]
    public enum ZcmProtectionGroupAlertStatus
    {
        [EnumMember]
        Normal,

        [EnumMember]
        Warning,

        [EnumMember]
        Error
    }
}
