using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// How a disk is attached to its virtual machine: controller and unit number.
    /// </summary>
    [DataContract, Serializable]
    public class DiskAttachmentInfo
    {
        [DataMember]
        public uint ControllerNumber { get; set; }

        [DataMember]
        public uint UnitNumber { get; set; }
    }
}
