using System.Runtime.Serialization;

namespace Ixdavan.Common.Alerts
{
    /// <summary>
    /// How serious an alert is; Passive stands for no active alert.
    /// </summary>
    [DataContract]
    public enum SystemStateAlertLevel
    {
        [EnumMember]
        Passive,

        [EnumMember]
        Warning,

        [EnumMember]
        Error
    }
}
