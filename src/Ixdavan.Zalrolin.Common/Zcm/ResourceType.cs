using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Zcm
{
    /// <summary>
    /// The kind of cloud resource a site offers an organization.
    /// </summary>
    [DataContract]
    public enum ResourceType
    {
        [EnumMember]
        Datastore,

        [EnumMember]
        ResourcePool,

        [EnumMember]
        Network,

        [EnumMember]
        VCDOrganization,

        [EnumMember]
        VDC,

        [EnumMember]
        BackupTarget
    }
}
