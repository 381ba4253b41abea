using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager
{
    /// <summary>
    /// The virtualization manager a site runs on.
    /// </summary>
    [DataContract]
    public enum HypervisorType
    {
        [EnumMember]
        vCenter,

        [EnumMember]
        SCVMM
    }
}
