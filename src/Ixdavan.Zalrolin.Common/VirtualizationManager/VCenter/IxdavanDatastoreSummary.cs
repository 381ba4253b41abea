using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// The capacity and free space of a datastore.
    /// </summary>
    [DataContract, Serializable]
    public class IxdavanDatastoreSummary
    {
    }
}
