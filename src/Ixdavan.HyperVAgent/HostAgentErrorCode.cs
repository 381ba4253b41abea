using System;
using System.Runtime.Serialization;

namespace Ixdavan.HyperVAgent
{
    /// <summary>
    /// The error a Hyper-V host agent reports with an alert.
    /// </summary>
    [DataContract]
    public enum HostAgentErrorCode
    {
    }
}
