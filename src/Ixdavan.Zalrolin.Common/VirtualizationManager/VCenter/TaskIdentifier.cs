using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a task in the virtualization manager.
    /// </summary>
    [DataContract, Serializable]
    public class TaskIdentifier : StringIdentifier
    {
        public TaskIdentifier(string id) : base(id)
        {
        }
    }
}
