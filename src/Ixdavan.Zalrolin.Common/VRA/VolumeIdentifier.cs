/*
 * Gives volume ids their own StringIdentifier type, marked for both data contract and binary
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VRA
{
    /// <summary>
    /// Identifies a protected volume.
    /// </summary>
    [DataContract, Serializable]
    public class VolumeIdentifier : StringIdentifier
    {
        /// <summary>
        /// Hands the id unchanged to StringIdentifier; this constructor adds no checks.
        /// </summary>
        public VolumeIdentifier(string id) : base(id)
        {
        }
    }
}
