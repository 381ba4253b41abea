using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// Where a virtual machine's volume sits.
    /// </summary>
    [DataContract, Serializable]
    public class VMVolumeInfo
    {
        [DataMember]
        public DiskLocationParams DiskLocationParams { get; set; }
    }
}
