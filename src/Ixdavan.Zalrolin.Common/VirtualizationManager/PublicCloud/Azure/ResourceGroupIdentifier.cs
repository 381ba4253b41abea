/*
 * Types an Azure resource group's name as an identifier of its own kind.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.PublicCloud.Azure
{
    /// <summary>
    /// Names an Azure resource group.
    /// </summary>
    [DataContract, Serializable]
    public class ResourceGroupIdentifier : StringIdentifier
    {
        public ResourceGroupIdentifier(string id) : base(id)
        {
        }

        /// <summary>
        /// Returns the inherited Id as is; the group's name and its id are one string.
        /// </summary>
        public string ResourceGroupName => Id;
    }
}
