using System;
using System.Runtime.Serialization;

namespace Ixdavan.HyperVAgent
{
    /// <summary>
    /// A request sent to a Hyper-V host agent, answered with a TResult.
    /// </summary>
    [DataContract, Serializable]
    public class AgentRequest<TResult>
    {
    }
}
