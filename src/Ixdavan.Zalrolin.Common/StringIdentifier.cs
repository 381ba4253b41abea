/*
 * Base for identifiers named by one string: a subclass only passes its string up and inherits
 * equality, hashing, the == and != operators and a Type(id) text form.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Common;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Base of the identifiers that one string names: two identifiers are equal when they are of
    /// the same type and carry the same string.
    /// </summary>
    [DataContract, Serializable]
    public abstract class StringIdentifier : IIdentifier, IEquatable<StringIdentifier>
    {
        protected StringIdentifier(string id)
        {
            Id = id;
        }

        [DataMember]
        public string Id { get; private set; }

        public bool Equals(StringIdentifier other)
        {
            // The exact type check keeps subclasses apart, so a SiteIdentifier and an
            // OwnersIdentifier both carrying a are unequal; ordinal comparison makes case matter.
            return other != null && other.GetType() == GetType() && string.Equals(Id, other.Id, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StringIdentifier);
        }

        public override int GetHashCode()
        {
            // A null Id adds 0, leaving the type's hash alone.
            return GetType().GetHashCode() ^ (Id == null ? 0 : Id.GetHashCode());
        }

        public static bool operator ==(StringIdentifier first, StringIdentifier second)
        {
            return ReferenceEquals(first, null) ? ReferenceEquals(second, null) : first.Equals(second);
        }

        public static bool operator !=(StringIdentifier first, StringIdentifier second)
        {
            return !(first == second);
        }

        public override string ToString()
        {
            // Gives, for example, SiteIdentifier(abc).
            return GetType().Name + "(" + Id + ")";
        }
    }
}
