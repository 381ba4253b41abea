using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A host as the reflection holds it.
    /// </summary>
    [DataContract, Serializable]
    public class HostReflection
    {
        [DataMember]
        public HostIdentifier Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
