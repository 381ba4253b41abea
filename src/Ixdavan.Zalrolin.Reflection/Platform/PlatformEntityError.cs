/*
 * Error record for a platform entity, holding an error code, a description and a time stamp. Only
 * the time stamp can be changed after construction, and Success() is true only for
 * ErrorCode.Success.
 */
using System;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public sealed class PlatformEntityError : IPlatformEntityError
    {
        public PlatformEntityError(ErrorCode errorCode, string description, DateTime timeStamp)
        {
            TimeStamp = timeStamp;
            ErrorCode = errorCode;
            Description = description;
        }

        public ErrorCode ErrorCode { get; }
        public string Description { get; }
        public bool Success() => ErrorCode == ErrorCode.Success;

        public override string ToString()
        {
            // The description is left out of this text, and the time is shown to the millisecond.
            return $"[EntityError:{ErrorCode}, at:{TimeStamp:yy-MM-dd HH:mm:ss.fff}]";
        }

        public DateTime TimeStamp { get; set; }
    }
}
