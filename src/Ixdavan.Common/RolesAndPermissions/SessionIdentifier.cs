using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Common.RolesAndPermissions
{
    /// <summary>
    /// Names one logged-in session of a user.
    /// </summary>
    [DataContract, Serializable]
    public class SessionIdentifier : StringIdentifier
    {
        public SessionIdentifier(string id) : base(id)
        {
        }
    }
}
