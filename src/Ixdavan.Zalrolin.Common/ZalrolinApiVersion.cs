using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// API version a site speaks; peers compare it before they call each other.
    /// </summary>
    [DataContract]
    public class ZalrolinApiVersion
    {
        /// <summary>
        /// Every API version this build speaks.
        /// </summary>
        public static readonly IReadOnlyList<ZalrolinApiVersion> AllSupported = new[] { new ZalrolinApiVersion(1) };

        public ZalrolinApiVersion(int version)
        {
            Version = version;
        }

        [DataMember]
        public int Version { get; private set; }
    }
}
