using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of the datacenters folder of a vCenter.
    /// </summary>
    [DataContract]
    public class DatacenterFolderReflection
    {
    }
}
