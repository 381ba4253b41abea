/*
 * Holds a site contact's name, email and phone, set only by the constructor or deserialization,
 * and compares contacts by value over those three strings.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace Ixdavan.Zalrolin.Common.SiteControl
{
    /// <summary>
    /// Who to contact about a site: name, email and phone number.
    /// </summary>
    [DataContract, Serializable]
    public class ContactInfo : IEquatable<ContactInfo>
    {
        public ContactInfo(string name, string email, string phoneNumber)
        {
            Name = name;
            Email = email;
            PhoneNumber = phoneNumber;
        }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public string Email { get; private set; }

        [DataMember]
        public string PhoneNumber { get; private set; }

        public bool Equals(ContactInfo other)
        {
            // Equal only when all three strings match; null, or a non-ContactInfo object passed
            // through Equals(object), gives false.
            return other != null && EqualityUtil.SafeEquals(Name, other.Name) && EqualityUtil.SafeEquals(Email, other.Email) &&
                   EqualityUtil.SafeEquals(PhoneNumber, other.PhoneNumber);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ContactInfo);
        }

        public override int GetHashCode()
        {
            // XOR ignores field order, so a contact with name and email swapped hashes the same,
            // though Equals tells the two apart.
            return Utils.SafeGetHashCode(Name) ^ Utils.SafeGetHashCode(Email) ^ Utils.SafeGetHashCode(PhoneNumber);
        }

        public override string ToString()
        {
            return $"[ContactInfo: name={Name} email={Email} phone={PhoneNumber}]";
        }
    }
}
