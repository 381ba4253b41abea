using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers
{
    /// <summary>
    /// Identifies a vCloud Director VM.
    /// </summary>
    [DataContract, Serializable]
    public class VCDVmIdentifier : StringIdentifier
    {
        public VCDVmIdentifier(string id) : base(id)
        {
        }
    }
}
