using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// A vApp entity configuration that crosses the wire.
    /// </summary>
    [DataContract, Serializable]
    public class SerializableVAppEntityConfig
    {
    }
}
