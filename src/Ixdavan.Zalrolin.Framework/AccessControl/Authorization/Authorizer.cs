/*
 * Checks a session's privileges against one Role: HasPrivilege is a set lookup, and
 * VerifyHasPrivilege turns a miss into a logged warning and an AuthorizationException.
 */
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.Exceptions;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization
{
    /// <summary>
    /// Grants what the session's role holds, on every item alike.
    /// </summary>
    public class Authorizer : IAuthorizer
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        private readonly Role m_role;

        public Authorizer(Role role)
        {
            m_role = role;
        }

        public bool HasPrivilege(RequiredPrivilege requiredPrivilege)
        {
            return m_role.Privileges.Contains(requiredPrivilege.Privilege);
        }

        public void VerifyHasPrivilege(RequiredPrivilege requiredPrivilege)
        {
            if (!HasPrivilege(requiredPrivilege))
            {
                // The message uses RequiredPrivilege.ToString, so a null identifier reads as, for
                // example, "role Operator lacks ReadVpg on none".
                var msg = $"role {m_role.Name} lacks {requiredPrivilege}";
                s_logger.Warn(msg);
                throw new AuthorizationException(msg);
            }
        }
    }
}
