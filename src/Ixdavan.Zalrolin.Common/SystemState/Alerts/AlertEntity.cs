using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// The kind of component an alert is raised on.
    /// </summary>
    [DataContract]
    public enum AlertEntity
    {
        [EnumMember]
        Zalrolin,

        [EnumMember]
        Vra,

        [EnumMember]
        Vpg,

        [EnumMember]
        Site,

        [EnumMember]
        License
    }
}
