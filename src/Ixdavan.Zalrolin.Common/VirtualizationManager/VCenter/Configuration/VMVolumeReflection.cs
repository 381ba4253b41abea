using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A volume (disk) of a virtual machine as the reflection holds it.
    /// </summary>
    [DataContract, Serializable]
    public class VMVolumeReflection
    {
        [DataMember]
        public VMVolumeInfo VMVolumeInfo { get; set; }
    }
}
