using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.Org.Ixdavan
{
    [DataContract, Serializable]
    public class IxdavanOrganizationIdentifier : StringIdentifier
    {
        /// <summary>
        /// Stands for any organization where a filter takes one.
        /// </summary>
        public static readonly IxdavanOrganizationIdentifier Any = new IxdavanOrganizationIdentifier(string.Empty);

        public IxdavanOrganizationIdentifier(string id) : base(id)
        {
        }
    }
}
