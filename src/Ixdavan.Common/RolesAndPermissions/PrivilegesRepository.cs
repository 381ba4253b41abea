using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;

namespace Ixdavan.Common.RolesAndPermissions
{
    /// <summary>
    /// The product's privileges as vCenter extension privileges: every <see cref="Privilege"/> in
    /// one privilege group, with the label and summary texts vCenter shows for them.
    /// </summary>
    public class PrivilegesRepository
    {
        public const string PrivilegeGroupName = "Ixdavan";

        /// <summary>
        /// (privilege group, privilege id) of each privilege; the id is "Ixdavan.&lt;privilege&gt;".
        /// </summary>
        public IEnumerable<Tuple<string, string>> GetPrivilegeGroupsAndIds()
        {
            return AllPrivileges().Select(privilege => Tuple.Create(PrivilegeGroupName, PrivilegeId(privilege)));
        }

        /// <summary>
        /// The label and summary of the group and of each privilege, keyed "&lt;id&gt;.label" and "&lt;id&gt;.summary".
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetPrivilegeResources()
        {
            var resources = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(PrivilegeGroupName + ".label", "Ixdavan"),
                new KeyValuePair<string, string>(PrivilegeGroupName + ".summary", "Ixdavan replication and backup")
            };
            foreach (var privilege in AllPrivileges())
            {
                string label = Regex.Replace(privilege.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
                resources.Add(new KeyValuePair<string, string>(PrivilegeId(privilege) + ".label", label));
                resources.Add(new KeyValuePair<string, string>(PrivilegeId(privilege) + ".summary", "Ixdavan: " + label));
            }

            return resources;
        }

        private static IEnumerable<Privilege> AllPrivileges()
        {
            return (Privilege[])Enum.GetValues(typeof(Privilege));
        }

        private static string PrivilegeId(Privilege privilege)
        {
            return PrivilegeGroupName + "." + privilege;
        }
    }
}
