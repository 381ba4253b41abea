/*
 * Gives file-level restore ids their own StringIdentifier subtype; the constructor passes the
 * string to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Identifies a file-level restore.
    /// </summary>
    [DataContract, Serializable]
    public class FlrRestoreIdentifier : StringIdentifier
    {
        public FlrRestoreIdentifier(string id) : base(id)
        {
        }
    }
}
