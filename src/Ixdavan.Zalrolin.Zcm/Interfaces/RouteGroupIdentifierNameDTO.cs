/*
 * Holds a route group's identifier and name as a serializable data contract with value equality
 * over both strings.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Zcm.Interfaces
{
    /// <summary>
    /// A route group by identifier and name.
    /// </summary>
    [DataContract, Serializable]
    public class RouteGroupIdentifierNameDTO : IEquatable<RouteGroupIdentifierNameDTO>
    {
        public RouteGroupIdentifierNameDTO(string identifier, string name)
        {
            Identifier = identifier;
            Name = name;
        }

        [DataMember]
        public string Identifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        public bool Equals(RouteGroupIdentifierNameDTO other)
        {
            // Both strings go through EqualityUtil.SafeEquals, and a null other returns false
            // before either is read.
            return other != null && EqualityUtil.SafeEquals(Identifier, other.Identifier) && EqualityUtil.SafeEquals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RouteGroupIdentifierNameDTO);
        }

        public override int GetHashCode()
        {
            // XOR does not depend on operand order, so two instances holding the same two strings
            // in swapped fields get the same hash code; Equals still tells them apart.
            return Utils.SafeGetHashCode(Identifier) ^ Utils.SafeGetHashCode(Name);
        }

        public override string ToString()
        {
            return $"RouteGroupIdentifierNameDTO: Identifier={Identifier} Name={Name}";
        }
    }
}
