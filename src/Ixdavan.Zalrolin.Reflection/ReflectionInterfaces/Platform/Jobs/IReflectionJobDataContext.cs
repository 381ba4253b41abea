namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs
{
    /// <summary>
    /// The data store of one collection run; the platform module defines its records.
    /// </summary>
    public interface IReflectionJobDataContext
    {
    }
}
