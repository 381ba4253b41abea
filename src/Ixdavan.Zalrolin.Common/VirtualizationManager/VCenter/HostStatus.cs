using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The state of a host.
    /// </summary>
    [DataContract]
    public enum HostStatus
    {
    }
}
