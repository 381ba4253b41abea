using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// The kind of entity whose failure an alert reports.
    /// </summary>
    [DataContract]
    public enum FailedEntityType
    {
        [EnumMember]
        None,

        [EnumMember]
        Host,

        [EnumMember]
        Vra,

        [EnumMember]
        Vpg,

        [EnumMember]
        Site
    }
}
