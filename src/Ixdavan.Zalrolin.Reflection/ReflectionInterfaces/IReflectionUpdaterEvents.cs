/*
 * Exposes an event that fires through the parameterless ReflectionUpdatedEventHandler when the
 * local reflection is updated.
 */
namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces
{
    public interface IReflectionUpdaterEvents
    {
        event ReflectionUpdatedEventHandler OnLocalReflectionUpdated;
    }
}
