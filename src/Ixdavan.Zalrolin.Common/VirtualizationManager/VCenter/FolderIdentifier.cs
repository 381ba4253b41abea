/*
 * Types a vCenter folder's id as its own identifier kind.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter folder.
    /// </summary>
    [DataContract, Serializable]
    public class FolderIdentifier : StringIdentifier
    {
        /// <summary>
        /// Passes the id unchanged to the base, which exposes it as Id.
        /// </summary>
        public FolderIdentifier(string id) : base(id)
        {
        }
    }
}
