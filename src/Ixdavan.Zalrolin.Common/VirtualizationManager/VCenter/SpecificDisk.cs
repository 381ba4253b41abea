using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// One particular disk of the platform.
    /// </summary>
    [DataContract, Serializable]
    public class SpecificDisk
    {
        /// <summary>
        /// The disk file's path on the host's storage.
        /// </summary>
        [DataMember]
        public string Path { get; set; }
    }
}
