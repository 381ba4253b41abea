using Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core
{
    /// <summary>
    /// Answers whether the session may do what a required privilege names.
    /// </summary>
    public interface IAuthorizer
    {
        bool HasPrivilege(RequiredPrivilege requiredPrivilege);

        /// <summary>
        /// Throws AuthorizationException when the session lacks the privilege.
        /// </summary>
        void VerifyHasPrivilege(RequiredPrivilege requiredPrivilege);
    }
}
