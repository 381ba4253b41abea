using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The kind of operating system a virtual machine runs.
    /// </summary>
    [DataContract]
    public enum GuestOperatingSystemType
    {
    }
}
