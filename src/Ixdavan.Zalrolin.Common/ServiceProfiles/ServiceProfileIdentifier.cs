/*
 * Identifies a service profile, with equality, hash and text inherited from StringIdentifier.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.ServiceProfiles
{
    [DataContract, Serializable]
    public class ServiceProfileIdentifier : StringIdentifier
    {
        public ServiceProfileIdentifier(string id) : base(id)
        {
        }
    }
}
