/*
 * Lets callers get an IAuthorizer without knowing the role behind it.
 */
namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core
{
    public interface IAuthorizerFactory
    {
        IAuthorizer Create();
    }
}
