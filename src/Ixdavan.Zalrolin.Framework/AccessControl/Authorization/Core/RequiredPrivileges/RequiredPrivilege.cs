using Ixdavan.Common;

namespace Ixdavan.Zalrolin.Framework.AccessControl.Authorization.Core.RequiredPrivileges
{
    /// <summary>
    /// A privilege an operation needs on one item; the item may be null where the operation names
    /// none.
    /// </summary>
    public abstract class RequiredPrivilege
    {
        protected RequiredPrivilege(Privilege privilege, IIdentifier identifier)
        {
            Privilege = privilege;
            Identifier = identifier;
        }

        public Privilege Privilege { get; }

        public IIdentifier Identifier { get; }

        public override string ToString()
        {
            return $"{Privilege} on {Identifier?.ToString() ?? "none"}";
        }
    }
}
