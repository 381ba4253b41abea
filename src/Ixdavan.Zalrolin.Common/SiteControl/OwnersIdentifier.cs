using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Names the owners of items kept for a peer site.
    /// </summary>
    [DataContract, Serializable]
    public class OwnersIdentifier : StringIdentifier
    {
        public OwnersIdentifier(string id) : base(id)
        {
        }
    }
}
