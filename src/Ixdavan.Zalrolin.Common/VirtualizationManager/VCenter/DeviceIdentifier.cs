using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter raw device.
    /// </summary>
    [DataContract, Serializable]
    public class DeviceIdentifier : StringIdentifier
    {
        public DeviceIdentifier(string id) : base(id)
        {
        }
    }
}
