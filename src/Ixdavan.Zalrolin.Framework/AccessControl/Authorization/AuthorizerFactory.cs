/*
 * Hands out a new Authorizer on each Create call, all sharing one Role object, so a later change
 * to that role's privilege set shows in every authorizer already made.
 */
using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization
{
    /// <summary>
    /// Makes authorizers for the session's role.
    /// </summary>
    public class AuthorizerFactory : IAuthorizerFactory
    {
        private readonly Role m_sessionRole;

        public AuthorizerFactory(Role sessionRole)
        {
            m_sessionRole = sessionRole;
        }

        public IAuthorizer Create()
        {
            return new Authorizer(m_sessionRole);
        }
    }
}
