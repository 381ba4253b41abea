using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A SCSI adapter of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class VMVirtualSCSIAdapterInfo
    {
    }
}
