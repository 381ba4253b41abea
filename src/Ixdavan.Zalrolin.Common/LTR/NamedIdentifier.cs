/*
 * Pairs an identifier of any type T with its display name and compares the two together, so LTR
 * data can carry both and still be compared by value.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.LTR
{
    /// <summary>
    /// An identifier with the name shown for it; equal when both identifier and name are equal.
    /// </summary>
    [DataContract, Serializable]
    public class NamedIdentifier<T> : IEquatable<NamedIdentifier<T>>
    {
        public NamedIdentifier(T identifier, string name)
        {
            Identifier = identifier;
            Name = name;
        }

        [DataMember]
        public T Identifier { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        public bool Equals(NamedIdentifier<T> other)
        {
            // string.Equals is ordinal and null-safe, so two null names match. Identifier goes
            // through the static object.Equals, which boxes a value-type T.
            return other != null && Equals(Identifier, other.Identifier) && string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as NamedIdentifier<T>);
        }

        public override int GetHashCode()
        {
            return (Identifier?.GetHashCode() ?? 0) ^ (Name?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            // A null identifier or name prints as empty text.
            return $"{Identifier} ({Name})";
        }
    }
}
