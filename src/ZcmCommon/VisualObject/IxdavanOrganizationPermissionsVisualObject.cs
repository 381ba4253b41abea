/*
 * Holds the per-organization permission flags shown on screen, plus optional credentials. Each
 * flag is a nullable bool, so it can be true, false or unset. The six-argument constructor leaves
 * Username and Password null. Equals, GetHashCode and ToString use only the six flags, so two
 * objects with different credentials but the same flags compare equal.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Infra;

namespace ZcmCommon.VisualObject
{
    [Serializable]
    [DataContract]
    public class IxdavanOrganizationPermissionsVisualObject : IEquatable<IxdavanOrganizationPermissionsVisualObject>
    {
        public IxdavanOrganizationPermissionsVisualObject(bool? createOrRemoveProtectionGroup, 
            bool? failOver, bool? failOverTest, bool? move, bool? enableCustomProfile, bool? enableMaintenanceMode, string username, string password)
        {
            CreateOrRemoveProtectionGroup = createOrRemoveProtectionGroup;
            FailOver = failOver;
            FailOverTest = failOverTest;
            Move = move;
            EnableCustomProfile = enableCustomProfile;
            EnableMaintenanceMode = enableMaintenanceMode;
            Username = username;
            Password = password;
        }

        public IxdavanOrganizationPermissionsVisualObject(bool? createOrRemoveProtectionGroup,
            bool? failOver, bool? failOverTest, bool? move, bool? enableCustomProfile, bool? enableMaintenanceMode)
        {
            CreateOrRemoveProtectionGroup = createOrRemoveProtectionGroup;
            FailOver = failOver;
            FailOverTest = failOverTest;
            Move = move;
            EnableCustomProfile = enableCustomProfile;
            EnableMaintenanceMode = enableMaintenanceMode;
        }

        [DataMember]
        public bool? CreateOrRemoveProtectionGroup { get; private set; }

        [DataMember]
        public bool? EnableCustomProfile { get; private set; }

        [DataMember]
        public bool? EnableMaintenanceMode { get; private set; }

        [DataMember]
        public bool? FailOver { get; private set; }

        [DataMember]
        public bool? FailOverTest { get; private set; }

        [DataMember]
        public bool? Move { get; private set; }

        [DataMember]
        public string Username { get; private set; }

        [DataMember]
        public string Password { get; private set; }

        public bool Equals(IxdavanOrganizationPermissionsVisualObject other)
        {
            // Lifted == on bool? treats null as its own value: null == null is true and null ==
            // false is false, so an unset flag never matches an explicit false.
            return other != null &&
                   CreateOrRemoveProtectionGroup == other.CreateOrRemoveProtectionGroup &&
                   FailOver == other.FailOver &&
                   FailOverTest == other.FailOverTest &&
                   Move == other.Move &&
                   EnableCustomProfile == other.EnableCustomProfile &&
                   EnableMaintenanceMode == other.EnableMaintenanceMode;
        }

        public override bool Equals(object obj)
        {
            // The as cast turns null or any other type into null, which the typed Equals rejects.
            return Equals(obj as IxdavanOrganizationPermissionsVisualObject);
        }

        public override int GetHashCode()
        {
            // A null bool? hashes to 0, the same as false, and true hashes to 1, so the XOR is
            // just the parity of the true flags. With FailOver and Move both true, 1 ^ 1 = 0 gives
            // the same hash as all false. Collisions are common, but equal objects still hash
            // alike.
            return CreateOrRemoveProtectionGroup.GetHashCode() ^
                   FailOver.GetHashCode() ^
                   FailOverTest.GetHashCode() ^
                   Move.GetHashCode() ^
                   EnableCustomProfile.GetHashCode() ^
                   EnableMaintenanceMode.GetHashCode();
        }

        public override String ToString()
        {
            // Username and Password are left out of the printed text.
            return $"[IxdavanOrganizationPermissionsVisualObject: CreateOrRemoveProtectionGroup={CreateOrRemoveProtectionGroup} FailOver={FailOver} FailOverTest={FailOverTest} Move={Move} EnableCustomProfile={EnableCustomProfile} EnableMaintenanceMode={EnableMaintenanceMode}]";
        }
    }
}
