using System.Collections.Generic;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization
{
    /// <summary>
    /// A named set of privileges a session is given.
    /// </summary>
    public class Role
    {
        public Role(string name, IEnumerable<Privilege> privileges)
        {
            Name = name;
            Privileges = new HashSet<Privilege>(privileges);
        }

        public string Name { get; }

        public ISet<Privilege> Privileges { get; }
    }
}
