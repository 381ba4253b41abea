using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Protection
{
    /// <summary>
    /// Identifies the result of a recovery operation.
    /// </summary>
    [DataContract, Serializable]
    public class RecoveryResultIdentifier : StringIdentifier
    {
        public RecoveryResultIdentifier(string id) : base(id)
        {
        }
    }
}
