using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// How a host is reached over SSH.
    /// </summary>
    [DataContract, Serializable]
    public class SshAccessibiltyParams
    {
    }
}
