using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of a network card of a VM.
    /// </summary>
    [DataContract, Serializable]
    public class VNicReflection
    {
        [DataMember]
        public string MacAddress { get; set; }

        [DataMember]
        public string NetworkName { get; set; }
    }
}
