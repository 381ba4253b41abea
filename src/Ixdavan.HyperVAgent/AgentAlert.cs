using System;
using System.Runtime.Serialization;

namespace Ixdavan.HyperVAgent
{
    /// <summary>
    /// An alert a Hyper-V host agent raises.
    /// </summary>
    [DataContract, Serializable]
    public class AgentAlert
    {
    }
}
