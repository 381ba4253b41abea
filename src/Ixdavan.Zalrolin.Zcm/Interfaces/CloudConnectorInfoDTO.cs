/*
 * Describes a cloud connector by name and host as a serializable data contract, with Equals and
 * GetHashCode both built from those two fields so instances compare by value.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Zcm.Interfaces
{
    /// <summary>
    /// A cloud connector installed for an organization: its name and the host it runs on.
    /// </summary>
    [DataContract, Serializable]
    public class CloudConnectorInfoDTO : IEquatable<CloudConnectorInfoDTO>
    {
        public CloudConnectorInfoDTO(string name, HostIdentifier hostIdentifier)
        {
            Name = name;
            HostIdentifier = hostIdentifier;
        }

        /// <summary>
        /// The private setter lets the data contract serializer fill this on deserialization, which
        /// does not run the constructor, while callers cannot change it afterwards.
        /// </summary>
        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public HostIdentifier HostIdentifier { get; private set; }

        public bool Equals(CloudConnectorInfoDTO other)
        {
            return other != null && EqualityUtil.SafeEquals(Name, other.Name) && EqualityUtil.SafeEquals(HostIdentifier, other.HostIdentifier);
        }

        public override bool Equals(object obj)
        {
            // The as cast turns null or any other type into null, which the typed Equals rejects,
            // so such calls return false.
            return Equals(obj as CloudConnectorInfoDTO);
        }

        public override int GetHashCode()
        {
            return Utils.SafeGetHashCode(Name) ^ Utils.SafeGetHashCode(HostIdentifier);
        }

        public override string ToString()
        {
            return $"CloudConnectorInfoDTO: Name={Name} HostIdentifier={HostIdentifier}";
        }
    }
}
