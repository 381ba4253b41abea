/*
 * Lets callers read the current UTC time through an interface; Clock uses DateTime.UtcNow.
 */
using System;

namespace Ixdavan.Infra.SystemWrappers
{
    public interface IClock
    {
        DateTime UtcNow { get; }
    }

    /// <summary>
    /// The machine's clock.
    /// </summary>
    public class Clock : IClock
    {
        public DateTime UtcNow => DateTime.UtcNow;
    }
}
