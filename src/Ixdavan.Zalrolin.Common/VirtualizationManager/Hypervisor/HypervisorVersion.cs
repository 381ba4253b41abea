using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor
{
    /// <summary>
    /// The version of a virtualization manager: its kind and API version (major and minor), with
    /// the server's full name for display. Two versions are equal when kind and version match.
    /// </summary>
    public class HypervisorVersion : IEquatable<HypervisorVersion>
    {
        public static readonly HypervisorVersion VCenter67 = new HypervisorVersion(HypervisorType.vCenter, new Version(6, 7), "VMware vCenter Server 6.7");

        public HypervisorVersion(HypervisorType type, Version version, string fullName)
        {
            Type = type;
            Version = version;
            FullName = fullName;
        }

        public HypervisorType Type { get; private set; }
        public Version Version { get; private set; }
        public string FullName { get; private set; }

        public bool Equals(HypervisorVersion other)
        {
            return other != null && Type == other.Type && Equals(Version, other.Version);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HypervisorVersion);
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode() ^ (Version != null ? Version.GetHashCode() : 0);
        }

        public override string ToString()
        {
            return Type + " " + Version;
        }
    }
}
