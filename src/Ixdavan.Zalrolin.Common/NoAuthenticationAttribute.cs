using System;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Marks a service operation that a caller may reach without authenticating, such as a ping
    /// or the calls made before two sites are paired.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class NoAuthenticationAttribute : Attribute
    {
    }
}
