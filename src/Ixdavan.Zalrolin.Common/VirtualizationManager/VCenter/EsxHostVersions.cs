using System;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// ESX host versions: parsing the version string a host reports, and ordering.
    /// </summary>
    public static class EsxHostVersions
    {
        public const HostVersion Version50 = HostVersion.Esx50;

        /// <summary>
        /// Maps a host's product version ("6.7.0", "5.5") to its major.minor host version;
        /// a version this list does not name, or an unreadable string, gives Unknown.
        /// </summary>
        public static HostVersion EsxVersionStringToHostVersion(string version)
        {
            Version parsed;
            if (string.IsNullOrEmpty(version) || !Version.TryParse(version.Trim(), out parsed))
            {
                return HostVersion.Unknown;
            }

            int value = parsed.Major * 10 + parsed.Minor;
            return Enum.IsDefined(typeof(HostVersion), value) ? (HostVersion)value : HostVersion.Unknown;
        }

        public static bool IsLargerOrEqualsTo(this HostVersion version, HostVersion other)
        {
            return (int)version >= (int)other;
        }
    }
}
