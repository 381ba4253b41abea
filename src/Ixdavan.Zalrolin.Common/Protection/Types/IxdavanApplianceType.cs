using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection.Types
{
    /// <summary>
    /// The kind of appliance a VM is marked as.
    /// </summary>
    [DataContract]
    public enum IxdavanApplianceType
    {
    }
}
