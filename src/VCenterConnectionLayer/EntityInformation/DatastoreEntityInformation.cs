/*
 * Holds a datastore's info, its summary and its host mount list, next to the identity fields the
 * base class keeps.
 */
using System.Collections.Generic;
using Vim25Api;

namespace VCenterConnectionLayer.EntityInformation
{
    /// <summary>
    /// Datastore record with its info, summary and the host mounts.
    /// </summary>
    public class DatastoreEntityInformation : BasicEntityInformation
    {
        public DatastoreInfo Info { get; private set; }
        public DatastoreSummary Summary { get; private set; }
        public List<DatastoreHostMount> Hosts { get; private set; }

        /// <summary>
        /// Every argument is stored as given, null included, and the hosts list is kept by
        /// reference, so later changes to that list show here.
        /// </summary>
        public DatastoreEntityInformation(ManagedObjectReference mor,
            ManagedObjectReference parentFolder, ManagedObjectReference parent,
            string name, DatastoreInfo info, DatastoreSummary summary, List<DatastoreHostMount> hosts) :
            base(mor, parentFolder, parent, name)
        {
            Info = info;
            Summary = summary;
            Hosts = hosts;
        }
    }
}
