/*
 * Pairs an organization identifier with its name, both set only by the constructor or
 * deserialization, and compares pairs by value over the two fields, hashing the same two.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.Org.Ixdavan;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// An organization that an alert touches, by identifier and name.
    /// </summary>
    [DataContract, Serializable]
    public class AlertAffectedOrg : IEquatable<AlertAffectedOrg>
    {
        public AlertAffectedOrg(IxdavanOrganizationIdentifier identifier, string name)
        {
            Identifier = identifier;
            Name = name;
        }

        [DataMember]
        public IxdavanOrganizationIdentifier Identifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        public bool Equals(AlertAffectedOrg other)
        {
            // Equal only when both identifier and name match; null, or a non-AlertAffectedOrg
            // object passed through Equals(object), gives false.
            return other != null && EqualityUtil.SafeEquals(Identifier, other.Identifier) && EqualityUtil.SafeEquals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AlertAffectedOrg);
        }

        public override int GetHashCode()
        {
            // XOR of the identifier's and the name's hashes, the same two members that Equals
            // compares.
            return Utils.SafeGetHashCode(Identifier) ^ Utils.SafeGetHashCode(Name);
        }

        public override string ToString()
        {
            return $"AlertAffectedOrg: Identifier={Identifier} Name={Name}";
        }
    }
}
