using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter datastore cluster (storage pod).
    /// </summary>
    [DataContract, Serializable]
    public class StoragePodIdentifier : StringIdentifier
    {
        public StoragePodIdentifier(string id) : base(id)
        {
        }
    }
}
