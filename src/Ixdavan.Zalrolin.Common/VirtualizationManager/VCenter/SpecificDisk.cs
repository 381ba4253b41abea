using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// One particular disk of the platform.
    /// </summary>
    [DataContract, Serializable]
    public class SpecificDisk
    {
    }
}
