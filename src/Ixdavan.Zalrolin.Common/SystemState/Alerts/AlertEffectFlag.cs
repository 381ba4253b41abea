using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// What an alert holds up; the flags combine.
    /// </summary>
    [DataContract, Flags]
    public enum AlertEffectFlag
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        AffectsReplication = 1,

        [EnumMember]
        AffectsRecovery = 2
    }
}
