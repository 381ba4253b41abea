using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// Version details of a host.
    /// </summary>
    [DataContract, Serializable]
    public class HostVersionInformation
    {
    }
}
