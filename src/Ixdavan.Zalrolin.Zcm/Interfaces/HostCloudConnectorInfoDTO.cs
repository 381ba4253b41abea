/*
 * Pairs a host identifier with the host's name as a serializable data contract, and treats two
 * instances as equal only when both values match.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

namespace Ixdavan.Zalrolin.Zcm.Interfaces
{
    /// <summary>
    /// A host that a cloud connector can be installed on.
    /// </summary>
    [DataContract, Serializable]
    public class HostCloudConnectorInfoDTO : IEquatable<HostCloudConnectorInfoDTO>
    {
        /// <summary>
        /// Values are stored as given, with no null check, so either property may be null and
        /// ToString then prints it as empty.
        /// </summary>
        public HostCloudConnectorInfoDTO(HostIdentifier hostIdentifier, string hostName)
        {
            HostIdentifier = hostIdentifier;
            HostName = hostName;
        }

        [DataMember]
        public HostIdentifier HostIdentifier { get; private set; }

        [DataMember]
        public string HostName { get; private set; }

        public bool Equals(HostCloudConnectorInfoDTO other)
        {
            // The identifier is compared first, so a mismatch there skips the name comparison; a
            // null argument is rejected before any field is read.
            return other != null && EqualityUtil.SafeEquals(HostIdentifier, other.HostIdentifier) && EqualityUtil.SafeEquals(HostName, other.HostName);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HostCloudConnectorInfoDTO);
        }

        public override int GetHashCode()
        {
            return Utils.SafeGetHashCode(HostIdentifier) ^ Utils.SafeGetHashCode(HostName);
        }

        public override string ToString()
        {
            return $"HostCloudConnectorInfoDTO: HostIdentifier={HostIdentifier} HostName={HostName}";
        }
    }
}
