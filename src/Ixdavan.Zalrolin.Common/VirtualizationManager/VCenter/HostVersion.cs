/*
 * Numbers ESX host versions as major times ten plus minor, as EsxVersionStringToHostVersion
 * computes, so "6.7.0" gives 67.
 */
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The version of a hypervisor host.
    /// </summary>
    [DataContract]
    public enum HostVersion
    {
        /// <summary>
        /// Given for empty, unreadable or unlisted versions; as 0 it ranks below all others in
        /// IsLargerOrEqualsTo.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Esx40 = 40,

        [EnumMember]
        Esx41 = 41,

        [EnumMember]
        Esx50 = 50,

        [EnumMember]
        Esx51 = 51,

        [EnumMember]
        Esx55 = 55,

        [EnumMember]
        Esx60 = 60,

        [EnumMember]
        Esx65 = 65,

        [EnumMember]
        Esx67 = 67,

        [EnumMember]
        Esx70 = 70,

        [EnumMember]
        Esx80 = 80
    }
}
