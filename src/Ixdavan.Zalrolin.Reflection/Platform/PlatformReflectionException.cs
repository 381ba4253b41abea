/*
 * Exception that carries an ErrorCode alongside its message and optional inner exception. The
 * controller throws it with MergedReflection when asked to merge a reflection into itself.
 */
using System;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public class PlatformReflectionException
        : Exception
    {
        public readonly ErrorCode Error;

        public PlatformReflectionException(ErrorCode errorCode, string msg, Exception inner = null)
        : base(msg, inner)
        {
            Error = errorCode;
        }
    }
}
