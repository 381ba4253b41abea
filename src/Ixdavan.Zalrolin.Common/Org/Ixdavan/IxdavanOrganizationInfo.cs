using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Common.Org.Ixdavan
{
    /// <summary>
    /// A tenant organization (ZORG) and the owners its items are kept under.
    /// </summary>
    [DataContract, Serializable]
    public class IxdavanOrganizationInfo
    {
        [DataMember]
        public IxdavanOrganizationIdentifier Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public OwnersIdentifier OwnersIdentifier { get; set; }
    }
}
