using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A network adapter's MAC address, kept as the text the platform reports.
    /// </summary>
    [DataContract, Serializable]
    public class MacAddress
    {
        public MacAddress(string mac)
        {
            Address = mac;
        }

        [DataMember]
        public string Address { get; private set; }

        public override string ToString()
        {
            return Address;
        }
    }
}
