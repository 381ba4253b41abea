using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// The product version a site runs: major, minor, update and build numbers.
    /// </summary>
    [DataContract, Serializable]
    public class IxdavanVersion : IEquatable<IxdavanVersion>
    {
        public IxdavanVersion(int major, int minor, int update, int build)
        {
            Major = major;
            Minor = minor;
            Update = update;
            Build = build;
        }

        [DataMember]
        public int Major { get; private set; }

        [DataMember]
        public int Minor { get; private set; }

        [DataMember]
        public int Update { get; private set; }

        [DataMember]
        public int Build { get; private set; }

        /// <summary>
        /// The version as customers see it: "major.minor", then " Update n" when an update is
        /// installed; the build number stays out.
        /// </summary>
        public string GetExternalVersionString()
        {
            string version = Major + "." + Minor;
            return Update == 0 ? version : version + " Update " + Update;
        }

        public bool Equals(IxdavanVersion other)
        {
            return other != null && Major == other.Major && Minor == other.Minor && Update == other.Update && Build == other.Build;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IxdavanVersion);
        }

        public override int GetHashCode()
        {
            return ((Major * 397 ^ Minor) * 397 ^ Update) * 397 ^ Build;
        }

        public override string ToString()
        {
            return Major + "." + Minor + "." + Update + "." + Build;
        }
    }
}
