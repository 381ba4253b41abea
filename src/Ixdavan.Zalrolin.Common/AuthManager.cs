namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// vCenter authorization constants.
    /// </summary>
    public static class AuthManager
    {
        /// <summary>
        /// The id of vCenter's built-in system administrator role.
        /// </summary>
        public const int SYSTEM_ADMIN_ROLE_ID = -1;
    }
}
