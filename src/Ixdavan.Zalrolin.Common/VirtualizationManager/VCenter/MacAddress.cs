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
            Mac = mac;
        }

        [DataMember]
        public string Mac { get; private set; }

        public override string ToString()
        {
            return Mac;
        }
    }
}
