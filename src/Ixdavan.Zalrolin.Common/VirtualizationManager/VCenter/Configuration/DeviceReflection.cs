using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration
{
    /// <summary>
    /// A raw device as the reflection holds it.
    /// </summary>
    [DataContract, Serializable]
    public class DeviceReflection
    {
    }
}
