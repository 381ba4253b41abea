using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm.HostExecution
{
    /// <summary>
    /// The command or script to run on a host and its arguments.
    /// </summary>
    [DataContract, Serializable]
    public class ScriptArguments
    {
    }
}
