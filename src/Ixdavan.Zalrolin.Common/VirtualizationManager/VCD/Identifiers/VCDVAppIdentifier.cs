using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers
{
    /// <summary>
    /// Identifies a vCloud Director vApp.
    /// </summary>
    [DataContract, Serializable]
    public class VCDVAppIdentifier : StringIdentifier
    {
        public VCDVAppIdentifier(string id) : base(id)
        {
        }
    }
}
