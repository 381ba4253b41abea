using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Identifies a mirror between volumes.
    /// </summary>
    [DataContract, Serializable]
    public class MirrorIdentifier : StringIdentifier
    {
        public MirrorIdentifier(string id) : base(id)
        {
        }
    }
}
