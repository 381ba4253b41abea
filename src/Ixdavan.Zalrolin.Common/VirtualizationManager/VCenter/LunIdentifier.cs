/*
 * Types a LUN's id as its own identifier kind.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a LUN.
    /// </summary>
    [DataContract, Serializable]
    public class LunIdentifier : StringIdentifier
    {
        /// <summary>
        /// Passes the id unchanged to StringIdentifier; it adds no checks.
        /// </summary>
        public LunIdentifier(string id) : base(id)
        {
        }
    }
}
