namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs
{
    /// <summary>
    /// The platform queries of one collection run; the platform module defines them.
    /// </summary>
    public interface IPlatformQueryProxy
    {
    }
}
