using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Zcm.Interfaces.Enums
{
    /// <summary>
    /// How long a service profile keeps backup restore points.
    /// </summary>
    [DataContract]
    public enum ZcmRestorePointRangeType
    {
        [EnumMember]
        OneMonth,

        [EnumMember]
        ThreeMonths,

        [EnumMember]
        SixMonths,

        [EnumMember]
        OneYear
    }
}
