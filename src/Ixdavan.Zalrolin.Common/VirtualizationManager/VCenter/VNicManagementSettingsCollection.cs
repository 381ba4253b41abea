using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The NIC changes of a created VM.
    /// </summary>
    [DataContract, Serializable]
    public class VNicManagementSettingsCollection
    {
    }
}
