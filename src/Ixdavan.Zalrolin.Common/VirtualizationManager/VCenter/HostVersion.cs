using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The version of a hypervisor host.
    /// </summary>
    [DataContract]
    public enum HostVersion
    {
    }
}
