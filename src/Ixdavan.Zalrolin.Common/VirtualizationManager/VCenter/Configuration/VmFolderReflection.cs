using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A virtual machine folder as the reflection holds it.
    /// </summary>
    [DataContract, Serializable]
    public class VmFolderReflection
    {
        [DataMember]
        public FolderIdentifier Identifier { get; set; }

        [DataMember]
        public List<VirtualMachineReflection> VirtualMachines { get; set; }
    }
}
