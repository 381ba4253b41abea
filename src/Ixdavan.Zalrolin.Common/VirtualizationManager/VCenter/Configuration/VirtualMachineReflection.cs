using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A virtual machine as the reflection holds it, with its volumes.
    /// </summary>
    [DataContract, Serializable]
    public class VirtualMachineReflection
    {
        [DataMember]
        public VMIdentifier Identifier { get; set; }

        [DataMember]
        public List<VMVolumeReflection> Volumes { get; set; }
    }
}
