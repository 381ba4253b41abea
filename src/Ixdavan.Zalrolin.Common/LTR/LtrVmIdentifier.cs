using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// Names a VM across its long-term retention backups.
    /// </summary>
    [DataContract, Serializable]
    public class LtrVmIdentifier : StringIdentifier
    {
        public LtrVmIdentifier(string id) : base(id)
        {
        }
    }
}
