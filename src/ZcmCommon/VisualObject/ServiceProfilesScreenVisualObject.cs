namespace ZcmCommon.VisualObject
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Ixdavan.Infra;

    /// <summary>
    /// Contains all the information needed for ZALROLIN to create ZVR ServiceProfileScreen
    /// The ZCM ServiceProfilesScreen does not query ZCM for ServiceProfile information,
    /// since it depends on selections in other screens as well (name, hostname, etc)
    /// so this object is returned from ZALROLIN to solve this issue
    /// </summary>
    [DataContract]
    [Serializable]
    public class ServiceProfilesScreenVisualObject : IEquatable<ServiceProfilesScreenVisualObject>
    {
        /// <summary>
        /// Gets a list of ServiceProfile details for displaying in the ServiceProfilesScreen
        /// </summary>
        [DataMember]
        public List<ServiceProfileScreenItem> ServiceProfiles { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ServiceProfilesScreenVisualObject class.
        /// </summary>
        /// <param name="serviceProfiles">the list of ServiceProfileScreenItem</param>
        public ServiceProfilesScreenVisualObject(List<ServiceProfileScreenItem> serviceProfiles)
        {
            // This keeps the caller's list reference, not a copy. Later changes to that list alter
            // this object's equality and hash, so the list must not be changed while the object is
            // a key in a dictionary or hash set.
            this.ServiceProfiles = serviceProfiles;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="other">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public bool Equals(ServiceProfilesScreenVisualObject other)
        {
            // A null argument is unequal. Otherwise the result depends entirely on
            // EqualityUtil.EqualLists over the two ServiceProfiles lists.
            return other == null ? false : EqualityUtil.EqualLists(this.ServiceProfiles, other.ServiceProfiles);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        /// <param name="obj">the other</param>
        /// <returns>true iff the current and the other objects are equal</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ServiceProfilesScreenVisualObject);
        }

        /// <summary>
        /// Gets the current object's hash code
        /// </summary>
        /// <returns>the object hash code</returns>
        public override int GetHashCode()
        {
            // This must stay consistent with the EqualLists comparison in Equals, because equal
            // objects must produce equal hashes. Change the two together.
            return Utils.EnumerableGetHashCode(this.ServiceProfiles);
        }

        /// <summary>
        /// Converts the object to string
        /// </summary>
        /// <returns>The object's string conversion</returns>
        public override string ToString()
        {
            return string.Format("ServiceProfilesScreenVisualObject: ServiceProfiles={0}", Utils.ListAsString(this.ServiceProfiles, ", "));
        }
    }
}
