using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Zcm.Interfaces.Enums
{
    /// <summary>
    /// The direction of a protection group as the console shows it.
    /// </summary>
    [DataContract]
    public enum ZcmProtectionGroupStateVisual
    {
        [EnumMember]
        Outgoing,

        [EnumMember]
        Incoming
    }
}
