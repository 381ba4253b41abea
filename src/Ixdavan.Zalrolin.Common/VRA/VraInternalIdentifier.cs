using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Identifies a VRA inside the product.
    /// </summary>
    [DataContract, Serializable]
    public class VraInternalIdentifier : StringIdentifier
    {
        public VraInternalIdentifier(string id) : base(id)
        {
        }
    }
}
