using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The lockdown mode of a host.
    /// </summary>
    [DataContract]
    public enum LockdownMode
    {
    }
}
