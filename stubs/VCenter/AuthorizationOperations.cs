// Stand-in for a vCenter server: the authorization manager (roles and their privileges, permissions on entities,
// the effective roles of the session's user), from the users, roles and permissions of Inventory.xml.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// The system roles (Admin -1 with every privilege, ReadOnly -2, View -3, Anonymous -4, NoAccess -5) and the
    /// file's &lt;role id name&gt; elements with &lt;privilege&gt; children; &lt;user name password&gt; elements are
    /// more users that can log in; &lt;permission entity principal role propagate&gt; elements grant a role on an
    /// entity (and, with propagate, below it). The user the stand-in was started with is Admin on the root folder.
    /// </summary>
    internal static class AuthorizationOperations
    {
        private class Role
        {
            public int Id;
            public string Name;
            public bool System;
            public List<string> Privileges = new List<string>();
        }

        private class Permission
        {
            public string Entity;
            public string Principal;
            public int RoleId;
            public bool Propagate;
        }

        private static readonly List<Role> s_roles = new List<Role>();
        private static readonly List<Permission> s_permissions = new List<Permission>();

        public static void Load(VCenterState state, XElement inventory)
        {
            foreach (XElement user in inventory.Elements(Vim.Ns + "user"))
            {
                state.Users[(string)user.Attribute("name")] = (string)user.Attribute("password");
            }

            var basic = new[] { "System.Anonymous", "System.View", "System.Read" };
            s_roles.Add(new Role { Id = -5, Name = "NoAccess", System = true });
            s_roles.Add(new Role { Id = -4, Name = "Anonymous", System = true, Privileges = basic.Take(1).ToList() });
            s_roles.Add(new Role { Id = -3, Name = "View", System = true, Privileges = basic.Take(2).ToList() });
            s_roles.Add(new Role { Id = -2, Name = "ReadOnly", System = true, Privileges = basic.ToList() });
            foreach (XElement role in inventory.Elements(Vim.Ns + "role"))
            {
                s_roles.Add(new Role
                {
                    Id = (int)role.Attribute("id"),
                    Name = (string)role.Attribute("name"),
                    Privileges = basic.Concat(role.Elements(Vim.Ns + "privilege").Select(p => p.Value.Trim())).Distinct().ToList()
                });
            }
            s_roles.Insert(0, new Role { Id = -1, Name = "Admin", System = true, Privileges = s_roles.SelectMany(r => r.Privileges).Distinct().ToList() });

            s_permissions.Add(new Permission { Entity = state.ByField("rootFolder").Value, Principal = state.User, RoleId = -1, Propagate = true });
            foreach (XElement permission in inventory.Elements(Vim.Ns + "permission"))
            {
                s_permissions.Add(new Permission
                {
                    Entity = (string)permission.Attribute("entity"),
                    Principal = (string)permission.Attribute("principal"),
                    RoleId = (int)permission.Attribute("role"),
                    Propagate = (bool?)permission.Attribute("propagate") ?? true
                });
            }

            ManagedObject authorizationManager = state.ByField("authorizationManager");
            authorizationManager.Properties["roleList"] = session => Vim.ArrayOf("val", "AuthorizationRole", s_roles.Select(RoleXml).ToList());
            authorizationManager.Properties["privilegeList"] = session => Vim.ArrayOf("val", "AuthorizationPrivilege", s_roles[0].Privileges.Select(p =>
                Vim.Data("AuthorizationPrivilege", "AuthorizationPrivilege", Vim.Field("privId", p), Vim.Field("onParent", false),
                    Vim.Field("name", p.Substring(p.IndexOf('.') + 1)), Vim.Field("privGroupName", p.Substring(0, p.IndexOf('.'))))).ToList());
        }

        /// <summary>
        /// The roles the session's user has on the entity: those granted on it, else those granted (to propagate)
        /// on its nearest ancestor with a grant for the user; an int array.
        /// </summary>
        public static XElement EffectiveRole(VCenterState state, ManagedObject mo, Session session)
        {
            var roles = new List<int>();
            bool own = true;
            for (ManagedObject entity = mo; entity != null && roles.Count == 0; entity = Parent(state, entity), own = false)
            {
                roles.AddRange(s_permissions.Where(p => session != null && p.Principal == session.UserName && p.Entity == entity.Value && (own || p.Propagate))
                    .Select(p => p.RoleId));
            }
            return Vim.ArrayOf("val", "xsd:int", roles.Distinct().Select(r => Vim.Field("int", r)).ToList());
        }

        private static ManagedObject Parent(VCenterState state, ManagedObject entity)
        {
            System.Func<Session, XElement> getter;
            if (!entity.Properties.TryGetValue("parent", out getter))
            {
                return null;
            }
            string[] parent = Vim.ReadMoRef(getter(null));
            return parent == null ? null : state.Get(parent[0], parent[1]);
        }

        private static XElement RoleXml(Role role)
        {
            return Vim.Data("AuthorizationRole", "AuthorizationRole",
                Vim.Field("roleId", role.Id),
                Vim.Field("system", role.System),
                Vim.Field("name", role.Name),
                Vim.Data("info", "Description", Vim.Field("label", role.Name), Vim.Field("summary", role.Name)),
                role.Privileges.Select(p => Vim.Field("privilege", p)));
        }
    }
}
