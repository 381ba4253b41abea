/*
 * Pairs the set of service-profile options on offer with the profile currently selected. Two such
 * pairs compare by the value of both parts.
 */
namespace ZcmCommon.VisualObject
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class ManageServiceProfileVisualObject : IEquatable<ManageServiceProfileVisualObject>
    {
        [DataMember]
        public PotentialServiceProfileSelection Potentials { get; private set; }

        [DataMember]
        public ServiceProfileVisualObject SelectedServiceProfile { get; private set; }

        public ManageServiceProfileVisualObject(PotentialServiceProfileSelection potentials, ServiceProfileVisualObject selectedServiceProfile)
        {
            this.Potentials = potentials;
            this.SelectedServiceProfile = selectedServiceProfile;
        }

        public override string ToString()
        {
            return string.Format("ManageServiceProfileVisualObject: Potentials={0}, SelectedServiceProfile={1}", Potentials, SelectedServiceProfile);
        }

        public bool Equals(ManageServiceProfileVisualObject other)
        {
            if (other == null)
            {
                return false;
            }

            // Potentials and SelectedServiceProfile must both be non-null on this instance, since
            // Equals is called on them directly. Potentials compares its ten lists through
            // PotentialServiceProfileSelection.Equals.
            return this.Potentials.Equals(other.Potentials) && this.SelectedServiceProfile.Equals(other.SelectedServiceProfile);
        }

        public override bool Equals(object obj)
        {
            // The is test returns false for null, so a null argument never reaches the typed
            // overload from here; instances of derived types do pass.
            if (!(obj is ManageServiceProfileVisualObject))
            {
                return false;
            }

            return this.Equals(obj as ManageServiceProfileVisualObject);
        }

        public override int GetHashCode()
        {
            return this.Potentials.GetHashCode() ^ this.SelectedServiceProfile.GetHashCode();
        }
    }
}
