using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Identifies the owners of a site's data.
    /// </summary>
    [DataContract, Serializable]
    public class OwnersIdentifier : StringIdentifier
    {
        public OwnersIdentifier(string id) : base(id)
        {
        }
    }
}
