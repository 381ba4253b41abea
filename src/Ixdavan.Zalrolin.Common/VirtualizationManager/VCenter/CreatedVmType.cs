using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// What a VM is created for.
    /// </summary>
    [DataContract]
    public enum CreatedVmType
    {
    }
}
