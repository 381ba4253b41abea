/*
 * Gives VMs, hosts, datastores, networks and resource pools each their own identifier type over a
 * string id, so one kind cannot stand in for another.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Each constructor here passes the id unchanged to StringIdentifier.
    /// </summary>
    [DataContract, Serializable]
    public class VMIdentifier : StringIdentifier
    {
        public VMIdentifier(string id) : base(id)
        {
        }
    }

    [DataContract, Serializable]
    public class HostIdentifier : StringIdentifier
    {
        public HostIdentifier(string id) : base(id)
        {
        }
    }

    /// <summary>
    /// Datastore ids are kept apart from StoragePodIdentifier, which names datastore clusters.
    /// </summary>
    [DataContract, Serializable]
    public class DatastoreIdentifier : StringIdentifier
    {
        public DatastoreIdentifier(string id) : base(id)
        {
        }
    }

    [DataContract, Serializable]
    public class NetworkIdentifier : StringIdentifier
    {
        public NetworkIdentifier(string id) : base(id)
        {
        }
    }

    [DataContract, Serializable]
    public class ResourcePoolIdentifier : StringIdentifier
    {
        public ResourcePoolIdentifier(string id) : base(id)
        {
        }
    }
}
