using System.Runtime.Serialization;

namespace ZcmCommon.VisualObject
{
    /// <summary>
    /// The kind of cloud site the console shows: vCenter or vCloud Director.
    /// </summary>
    [DataContract]
    public enum CloudSiteType
    {
        [EnumMember]
        VCenter,

        [EnumMember]
        VCD
    }
}
