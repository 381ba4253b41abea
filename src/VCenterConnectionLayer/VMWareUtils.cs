using System.Collections.Generic;
using Vim25Api;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Matches references by type and Value rather than by instance, so separately obtained
    /// references to one object collide in sets and dictionaries. Both arguments must be non-null.
    /// </summary>
    public class ManagedObjectReferenceComparer : IEqualityComparer<ManagedObjectReference>
    {
        public bool Equals(ManagedObjectReference x, ManagedObjectReference y)
        {
            return x.Value == y.Value && x.type == y.type;
        }

        public int GetHashCode(ManagedObjectReference obj)
        {
            // Equal pairs always hash alike. Concatenation can collide, e.g. type "ab" with Value
            // "c" and type "a" with Value "bc", which Equals still tells apart.
            return (obj.type + obj.Value).GetHashCode();
        }
    }

    public class NetworkCardParameters
    {
        public string IpAddress { get; private set; }
        public string SubnetMask { get; private set; }
        public string DefaultGateway { get; private set; }
        public string PrimaryDns { get; private set; }
        public string SecondaryDns { get; private set; }

        /// <summary>
        /// A null or empty IpAddress means DHCP, and ToString then ignores every other field.
        /// </summary>
        public bool DHCP { get { return string.IsNullOrEmpty(IpAddress); } }

        /// <summary>
        /// Initiates an object that will set network card via DHCP
        /// </summary>
        public NetworkCardParameters()
        {
            IpAddress = string.Empty;
            SubnetMask = string.Empty;
            DefaultGateway = string.Empty;
            PrimaryDns = string.Empty;
            SecondaryDns = string.Empty;
        }

        /// <summary>
        /// Initiates an object that will set network card with the wanted parameters
        /// </summary>
        /// <param name="ipAddress">The IP address of the soon to be IP's network card</param>
        /// <param name="subnetMask">The subnet mask of the soon to be IP's network card</param>
        /// <param name="defaultGateway">The default Gateway of the soon to be IP's network card</param>
        /// <param name="primaryDns">The primary Dns to be set in the soon to be IP's network card</param>
        /// <param name="secondaryDns">The secondary Dns to be set in the soon to be IP's network card</param>
        public NetworkCardParameters(string ipAddress, string subnetMask, string defaultGateway,
                                     string primaryDns, string secondaryDns)
        {
            // Values are not validated. A null or empty ipAddress makes this instance DHCP too.
            IpAddress = ipAddress;
            SubnetMask = subnetMask;
            DefaultGateway = defaultGateway;
            PrimaryDns = primaryDns;
            SecondaryDns = secondaryDns;
        }

        public override string ToString()
        {
            var str = DHCP
                          ? "Is DHCP"
                          : "IP: " + IpAddress +
                            "; SubnetMask: " + SubnetMask +
                            "; DefaultGateway: " + DefaultGateway +
                            "; PrimaryDns: " + PrimaryDns +
                            "; SecondaryDns: " + SecondaryDns;
            return str;
        }
    }
}
