using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A vApp configuration that crosses the wire.
    /// </summary>
    [DataContract, Serializable]
    public class SerializableVAppConfigInfo
    {
    }
}
