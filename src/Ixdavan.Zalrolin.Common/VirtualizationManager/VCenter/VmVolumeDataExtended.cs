using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A VM volume with its attachment details.
    /// </summary>
    [DataContract, Serializable]
    public class VmVolumeDataExtended : VmVolumeData
    {
        [DataMember]
        public bool IsThinProvisioned { get; set; }
    }
}
