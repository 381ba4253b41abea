using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// The host a virtual machine runs on.
    /// </summary>
    [DataContract, Serializable]
    public class VMHostInfo
    {
        [DataMember]
        public HostIdentifier HostIdentifier { get; set; }
    }
}
