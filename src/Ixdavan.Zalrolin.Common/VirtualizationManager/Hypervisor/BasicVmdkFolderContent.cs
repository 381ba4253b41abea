using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The files and sub-folders of a datastore folder.
    /// </summary>
    [DataContract, Serializable]
    public class BasicVmdkFolderContent
    {
        [DataMember]
        public List<string> Files { get; set; }
    }
}
