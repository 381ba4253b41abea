using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Data of a volume of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class VmVolumeData
    {
        [DataMember]
        public SpecificDisk Disk { get; set; }

        [DataMember]
        public DiskLocationParams DiskLocationParams { get; set; }

        [DataMember]
        public long SizeInKb { get; set; }
    }
}
